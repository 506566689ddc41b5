using System.Diagnostics;

namespace Weldavex.Win.App
{
    /// <summary>
    /// Process.WaitForExitAsync появился только в .NET 5: для .NET Framework - то же через событие Exited.
    /// </summary>
    public static class ProcessExtensions
    {
        public static Task WaitForExitAsync(this Process process)
        {
            var exited = new TaskCompletionSource<bool>();
            // Exited is raised only after this is set.
            process.EnableRaisingEvents = true;
            // The handler is attached before HasExited is checked, so an exit between the two is
            // not missed. TrySetResult makes a second completion harmless.
            process.Exited += (s, e) => exited.TrySetResult(true);
            if (process.HasExited)
                exited.TrySetResult(true);
            // The task completes on exit and never faults or cancels.
            return exited.Task;
        }
    }
}
