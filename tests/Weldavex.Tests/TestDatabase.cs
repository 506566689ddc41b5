using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Weldavex.Core.Services;
using Weldavex.Core.Services.Db.Impl;

// Контекст обновляет базу один раз за процесс (статический флаг): тесты с базой идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Weldavex.Tests;

/// <summary>A temporary database file with the services registered on it.</summary>
internal sealed class TestDatabase : IDisposable
{
    public string Dir { get; } = Directory.CreateTempSubdirectory("weldavex").FullName;
    public string Path { get; }
    public ServiceProvider Services { get; }

    public TestDatabase(Action<string>? prepare = null)
    {
        Path = System.IO.Path.Combine(Dir, "weldavex.db");
        // This runs before the services are built, so a test can place or seed the file first.
        prepare?.Invoke(Path);
        // This clears the per-process upgrade flag. Without it, this new file would skip the
        // upgrade that an earlier test already ran.
        typeof(WeldavexDbContext).GetField("_upgraded", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, false);
        Services = new ServiceCollection().AddWeldavexServices(Path).BuildServiceProvider();
    }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    public void Dispose()
    {
        Services.Dispose();
        // Pooled SQLite connections keep the file open, which would block deleting the directory.
        SqliteConnection.ClearAllPools();
        Directory.Delete(Dir, true);
    }
}
