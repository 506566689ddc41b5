// Reads listeners from a file into a Weldavex database:
//   dotnet run --project examples/Weldavex.Example -- <database file> <listeners file>
using System.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Core.Services;

// Chooses an import service by the file's extension, reads listeners from the file, inserts them
// through the listener repository set up for the database path given first, and prints each stored
// listener with a count.
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: Weldavex.Example <database file> <listeners file (.txt, .xlsx, .xls, .xml)>");
    return 1;
}

using var services = new ServiceCollection().AddWeldavexServices(args[0]).BuildServiceProvider();
var file = args[1];
// The extension is lowercased, so "Data.XLSX" goes to the Excel reader; any other extension, or
// none, falls through to the text-file reader.
var listeners = Path.GetExtension(file).ToLowerInvariant() switch
{
    ".xlsx" or ".xls" => services.GetRequiredService<IImportExcelService>().ReadListeners(
        services.GetRequiredService<IConfigurationService>().GetExcelFormatConfiguration().Columns.ToArray(),
        file, new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true }),
    ".xml" => services.GetRequiredService<IImportXmlService>().ReadListeners(file),
    _ => services.GetRequiredService<IImportTextfileService>().ReadListeners(file)
};

// The count and the printed lines come from what Insert returns, not from the list that was read.
var stored = services.GetRequiredService<IListenerRepo>().Insert(listeners.ToList());
Console.WriteLine($"Stored {stored.Count} listener(s)");
foreach (var listener in stored)
    Console.WriteLine(listener.ListenerFullNameWithSnils());
return 0;
