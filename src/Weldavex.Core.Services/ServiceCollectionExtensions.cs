/*
 * Wires the SQLite-backed data layer into dependency injection. It builds the connection string
 * and creates the database file from the embedded schema when the file is absent. It then
 * registers the EF Core context, the AutoMapper profile, the repositories and the services. The
 * file check runs at registration time, before any service is resolved, so the schema exists
 * before the first context opens.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Core.Services.Db.Impl;
using Weldavex.Core.Services.Impl;

namespace Weldavex.Core.Services;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Регистрирует контекст на файле базы (создаёт его по schema.sql, если файла нет), репозитории и сервисы.
    /// </summary>
    public static IServiceCollection AddWeldavexServices(this IServiceCollection services, string databasePath)
    {
        // The builder quotes the path as needed, so a path with spaces or semicolons stays one
        // data source.
        var connectionString = new SqliteConnectionStringBuilder { DataSource = databasePath }.ToString();
        // This must run before anything connects: opening a SQLite connection to a missing file
        // creates an empty one, and the schema step would then be skipped.
        if (!File.Exists(databasePath))
            CreateDatabase(connectionString);

        services.AddDbContext<WeldavexDbContext>(options => options.UseSqlite(connectionString));
        services.AddAutoMapper(cfg => cfg.AddProfile<WeldavexProfile>());

        services.AddTransient<IConfigurationRepo, ConfigurationRepo>();
        services.AddTransient<IEducationCenterRepo, EducationCenterRepo>();
        services.AddTransient<IListenerRepo, ListenerRepo>();

        services.AddTransient<IConfigurationService, ConfigurationService>();
        services.AddTransient<IExportNsoService, ExportNsoService>();
        services.AddTransient<IExportRfService, ExportRfService>();
        services.AddTransient<IImportCentersService, ImportCentersService>();
        services.AddTransient<IImportExcelService, ImportExcelService>();
        services.AddTransient<IImportTextfileService, ImportTextfileService>();
        services.AddTransient<IImportXmlService, ImportXmlService>();
        services.AddTransient<IListenerService, ListenerService>();
        services.AddTransient<ICompanySearchService, WeldavexApiCompanySearchService>();
        return services;
    }

    private static void CreateDatabase(string connectionString)
    {
        // The null-forgiving operator only silences the warning; if the resource name does not
        // match, the stream is null and the StreamReader constructor throws.
        using var schema = new StreamReader(typeof(ServiceCollectionExtensions).Assembly
            .GetManifestResourceStream("Weldavex.Core.Services.schema.sql")!);
        using var connection = new SqliteConnection(connectionString);
        connection.Open();
        using var command = connection.CreateCommand();
        // The whole script goes into one command, and Microsoft.Data.Sqlite runs each of its
        // statements in turn.
        command.CommandText = schema.ReadToEnd();
        command.ExecuteNonQuery();
    }
}
