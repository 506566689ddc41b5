// Shows the dialogs (under Mono: xvfb-run -a mono Weldavex.Win.Example.exe ...):
//   Weldavex.Win.Example.exe <listeners.json>   import preview of the listeners in the file (an array of Listener)
//   Weldavex.Win.Example.exe okved [code]       OKVED picker, with the class of that code chosen
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using Weldavex.Domain;
using Weldavex.Win.Forms;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Weldavex.Win.Example.exe <listeners.json> | okved [code]");
            return 1;
        }

        if (args[0] == "okved")
        {
            using var activityForm = new ActivityForm
            {
                Activity = args.Length > 1 ? Constants.ActivityList.FirstOrDefault(i => i.Okved == args[1]) : null
            };
            if (activityForm.ShowDialog() == DialogResult.OK)
                Console.WriteLine(activityForm.Activity.Title);
            return 0;
        }

        // ListenerService is .NET 10 code that Mono can't load; the preview only hands it to its cache, which does not use it
        using var previewForm = new ImportPreviewForm(null)
        {
            Listeners = JsonSerializer.Deserialize<Listener[]>(File.ReadAllText(args[0]))
        };
        if (previewForm.ShowDialog() == DialogResult.OK)
        {
            foreach (var listener in previewForm.Listeners)
                Console.WriteLine(listener.ListenerFullName());
        }
        return 0;
    }
}
