/*
 * Integration tests that run the real services against a fresh SQLite database for each test. They
 * cover center import and storage, configuration round trips, listener storage with filtering and
 * rollback, the RF and NSO exports, and the upgrade of a database built by hand in an older
 * layout. Each test instance creates its TestDatabase lazily and disposes it. Execute runs raw SQL
 * so a test can change the schema or the statistics under the services.
 */
using System.IO.Compression;
using System.Text;
using Microsoft.Data.Sqlite;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;
using Weldavex.Domain.Dto;
using Weldavex.Domain.Helpers;

namespace Weldavex.Tests;

public class DatabaseTests : IDisposable
{
    /// <summary>
    /// Created on the first use of Db; the upgrade test assigns it first, so the lazy getter never
    /// builds a default database there.
    /// </summary>
    private TestDatabase? _db;
    private TestDatabase Db => _db ??= new TestDatabase();

    /// <summary>
    /// xUnit makes one instance per test and disposes it, so each database lives for a single test.
    /// </summary>
    public void Dispose() => _db?.Dispose();

    /// <summary>
    /// Fixed center ids, so that file contents, lookups and asserted values agree.
    /// </summary>
    private const string CenterA = "0F6B3E1C-8B7A-4E39-9B44-5A8E3B8F0A01";
    private const string CenterB = "6D1F7A22-3C4B-4F5E-8A9B-1C2D3E4F5A02";

    private void Execute(string sql)
    {
        // Pooling is off so that disposing closes the file instead of keeping the connection in
        // the pool.
        using var connection = new SqliteConnection($"Data Source={Db.Path};Pooling=False");
        connection.Open();
        using var command = new SqliteCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    private IEnumerable<EducationCenter> ReadCenters(string text)
    {
        var path = System.IO.Path.Combine(Db.Dir, "centers.dat");
        // The text is encoded as UTF-16 and passed through EncryptString before the center
        // importer reads the file.
        File.WriteAllBytes(path, Encoding.Unicode.GetBytes(text).EncryptString());
        return Db.Get<IImportCentersService>().ReadCenters(path);
    }

    [Fact]
    public void Centers_AreReadFromEncryptedFile_InsertedOrUpdated_AndKeepTheirInn()
    {
        var repo = Db.Get<IEducationCenterRepo>();
        // Records hold an id, a name and a third field separated by ###. CenterB's name spans a
        // line break and is expected back joined by a space.
        repo.BulkInsertOrUpdate(ReadCenters($"{CenterB} ### Центр охраны\nтруда ### Новосибирск\n{CenterA} ### Альфа ### Бердск\n"));
        // Importing CenterA again renames it rather than adding a row.
        repo.BulkInsertOrUpdate(ReadCenters($"{CenterA} ### Альфа-Плюс ### Бердск\n"));

        Assert.Equal(new[] { "Альфа-Плюс", "Центр охраны труда" }, repo.Find().Select(i => i.Name));

        // A save that carries only Id and Inn sets the Inn and keeps the stored name.
        repo.Save(new EducationCenter { Id = Guid.Parse(CenterB), Inn = "5406000000" });
        var center = repo.Get(Guid.Parse(CenterB))!;
        Assert.Equal(("Центр охраны труда", "5406000000"), (center.Name, center.Inn));
    }

    [Fact]
    public void Settings_ExcelFormatDefaultsUntilSaved_ProgramSetsUpsertByNameIgnoringCase_AndAreDeleted()
    {
        var service = Db.Get<IConfigurationService>();
        var format = service.GetExcelFormatConfiguration();
        // Until a layout is saved, the service returns a default of 20 columns, with LastName
        // second.
        Assert.Equal(20, format.Columns.Count);
        Assert.Equal(ColumnType.LastName, format.Columns.ElementAt(1).ColumnType);

        service.SaveExcelFormatConfiguration(new ExcelFormatConfiguration { Columns = new List<ColumnDescription>
        {
            new() { Title = "СНИЛС", ColumnType = ColumnType.Snils },
            new() { Title = "Фамилия", ColumnType = ColumnType.LastName }
        } });
        // A saved layout replaces the default entirely and keeps its column order.
        Assert.Equal(new[] { ColumnType.Snils, ColumnType.LastName },
            service.GetExcelFormatConfiguration().Columns.Select(i => i.ColumnType));

        service.UpsertProgramSet(new ProgramSet { Name = "Сварщики", Items = new[] { new ProgramSetItem { Program = 1 } } });
        // Same name in different case: the set is replaced rather than added, and takes the new
        // spelling and items.
        service.UpsertProgramSet(new ProgramSet { Name = "СВАРЩИКИ", Items = new[] { new ProgramSetItem { Program = 3, EducationForm = 1, Duration = 2 } } });
        var set = Assert.Single(service.GetProgramSetsConfiguration().ProgramSets);
        Assert.Equal(("СВАРЩИКИ", 3, 2), (set.Name, set.Items.Single().Program, set.Items.Single().Duration));
        // Deleting by name also ignores case.
        service.DeleteProgramSet("сварщики");
        Assert.Empty(service.GetProgramSetsConfiguration().ProgramSets);

        var center = Guid.NewGuid();
        service.SaveGeneralConfiguration(new GeneralConfiguration { EducationCenterId = Guid.NewGuid() });
        // The second save overwrites the first.
        service.SaveGeneralConfiguration(new GeneralConfiguration { EducationCenterId = center });
        Assert.Equal(center, service.GetGeneralConfiguration().EducationCenterId);

        service.SaveProgramConfiguration(new ProgramConfiguration { ProgramItems = new List<ProgramSetItem> { new() { Program = 4, Duration = 3 } } });
        Assert.Equal((4, 3), service.GetProgramConfiguration().ProgramItems.Select(i => (i.Program, i.Duration)).Single());
    }

    [Fact]
    public void Listeners_AreStoredFilteredUpdatedAndDeleted_AndAFailedInsertStoresNone()
    {
        var repo = Db.Get<IListenerRepo>();
        var service = Db.Get<IListenerService>();
        var exportedRf = TestData.ValidListener("Петров", 1, 3);
        exportedRf.ExportedRf = true;
        exportedRf.Position = "Мастер";
        var exportedNso = TestData.ValidListener("Алексеев");
        exportedNso.ExportedNso = true;
        exportedNso.Employer.Inn = "500100732259";
        var fresh = TestData.ValidListener("Сидоров");
        fresh.Middlename = null;
        // Insert returns every stored listener when the batch succeeds.
        Assert.Equal(3, repo.Insert(new[] { exportedRf, exportedNso, fresh }).Count);

        var all = service.GetList();
        Assert.Equal(3, all.Count);
        var stored = all.Single(i => i.Id == exportedRf.Id);
        // Employer and education data come back from the flat columns as nested objects.
        Assert.Equal(("Петров", "ООО Ромашка", TestData.CompanyInn), (stored.Lastname, stored.Employer.Name, stored.Employer.Inn));
        Assert.Equal((new DateTime(2024, 3, 15), true, "П-1"), (stored.Education.AttestationDate, stored.Education.Completed, stored.Education.ProtocolNumber));
        Assert.Equal(new[] { 1, 3 }, stored.Education.Programs.Select(p => p.Code).Order());

        // Local helper that gives the last names matching a filter, sorted and comma-joined, e.g.
        // Алексеев,Сидоров.
        string Names(Filter filter) => string.Join(",", service.GetList(filter).Select(i => i.Lastname).Order());
        Assert.Equal("Алексеев", Names(new Filter { EmployeeInn = "500100732259" }));
        // NotExportedRf drops only Петров, whose RF flag is set; NotExportedNso likewise drops
        // only Алексеев.
        Assert.Equal("Алексеев,Сидоров", Names(new Filter { NotExportedRf = true }));
        Assert.Equal("Петров,Сидоров", Names(new Filter { NotExportedNso = true }));

        // Each entry is the last, first and middle name plus SNILS, expected in alphabetical
        // order; a null middle name leaves no extra space.
        Assert.Equal(new[] { "Алексеев Иван Иванович 112-233-445 95", "Петров Иван Иванович 112-233-445 95", "Сидоров Иван 112-233-445 95" },
            repo.GetListenerNames());
        // Positions keep duplicates, one for each listener.
        Assert.Equal(new[] { "Мастер", "Сварщик", "Сварщик" }, repo.GetPositions());

        stored.Education.Programs = new[] { TestData.Program(4), TestData.Program(5) };
        // Updating with a new program list replaces the old codes 1 and 3 instead of adding to
        // them.
        service.UpdateListener(stored);
        Assert.Equal(new[] { 4, 5 }, service.GetList().Single(i => i.Id == stored.Id).Education.Programs.Select(p => p.Code).Order());

        // Сбой сохранения не стирает программы слушателя
        Execute("create trigger Fail before update on Listeners begin select raise(abort, 'сбой'); end");
        // The trigger stays in place for the rest of this test and aborts any update of a
        // Listeners row.
        Assert.ThrowsAny<Exception>(() => service.UpdateListener(stored));
        // The two programs, 4 and 5, are still there after the failed update.
        Assert.Equal(2, service.GetList().Single(i => i.Id == stored.Id).Education.Programs.Length);

        service.DeleteListeners(new[] { exportedNso });
        // An empty Filter returns all listeners, now without Алексеев.
        Assert.Equal("Петров,Сидоров", Names(new Filter()));

        // Повтор Id в пачке: вставка откатывается целиком
        var duplicate = TestData.ValidListener("Дубль");
        duplicate.Id = fresh.Id;
        // fresh.Id is already stored, so the batch fails: the result is empty, Новиков is not kept
        // either, and the count stays at 2.
        Assert.Empty(repo.Insert(new[] { TestData.ValidListener("Новиков"), duplicate }));
        Assert.Equal(2, service.GetList().Count);
    }

    [Fact]
    public void ExportRf_WritesOneRecordPerProgram_ThatImportReadsBack_AndMarksListenersExported()
    {
        // The center gets its name through bulk import and its INN through Save; the general
        // configuration then selects it, which feeds the Organization part of the export.
        Db.Get<IEducationCenterRepo>().BulkInsertOrUpdate(new[] { new EducationCenter { Id = Guid.Parse(CenterA), Name = "Альфа" } });
        Db.Get<IEducationCenterRepo>().Save(new EducationCenter { Id = Guid.Parse(CenterA), Inn = "5406000000" });
        Db.Get<IConfigurationService>().SaveGeneralConfiguration(new GeneralConfiguration { EducationCenterId = Guid.Parse(CenterA) });
        var repo = Db.Get<IListenerRepo>();
        var petrov = TestData.ValidListener("Петров", 3, 1);
        // A valid checksum: weights 9 down to 1 over 123456789 sum to 165, and 165 % 101 = 64.
        petrov.Snils = "123-456-789 64";
        repo.Insert(new[] { petrov, TestData.ValidListener("Алексеев") });
        var listeners = repo.GetListeners(null);
        var export = Db.Get<IExportRfService>();

        // An empty path exports nothing, and no listener is marked ExportedRf.
        export.Export("", listeners);
        Assert.All(repo.GetListeners(null), i => Assert.False(i.ExportedRf));

        var file = System.IO.Path.Combine(Db.Dir, "registry.xml");
        export.Export(file, listeners);

        var xml = File.ReadAllText(file);
        // One record per program: Петров's two plus Алексеев's one make three.
        Assert.Equal(3, xml.Split("<RegistryRecord>").Length - 1);
        // Organization comes from the configured center; line endings are normalised so the check
        // does not depend on the newline the writer used.
        Assert.Contains("<Organization>\n      <Inn>5406000000</Inn>\n      <Title>Альфа</Title>", xml.ReplaceLineEndings("\n"));
        Assert.Contains("<Test isPassed=\"true\" learnProgramId=\"3\">", xml);
        var imported = Db.Get<IImportXmlService>().ReadListeners(file).ToList();
        // Import groups the records back into one listener per person; Петров's programs come back
        // as 1, 3 although they were built as 3, 1.
        Assert.Equal(new[] { 1 }, imported.Single(i => i.Lastname == "Алексеев").Education.Programs.Select(p => p.Code));
        Assert.Equal(new[] { 1, 3 }, imported.Single(i => i.Lastname == "Петров").Education.Programs.Select(p => p.Code));
        Assert.Equal("П-1", imported[0].Education.ProtocolNumber);
        // Only the export to a real file marks both listeners.
        Assert.All(repo.GetListeners(null), i => Assert.True(i.ExportedRf));
    }

    [Fact]
    public void ExportNso_WritesGzippedCopy_WithOneListenerPerProgramOfValidSelectedListeners()
    {
        var mixed = TestData.ValidListener("Петров", 1, 3);
        // The second program gets its own protocol number and date (day 20), unlike the listener's
        // П-1 and day 15.
        mixed.Education.Programs[1] = TestData.Program(3, "П-3", 20);
        var invalid = TestData.ValidListener("Алексеев");
        // With no middle name this listener is invalid: it is left out of the file but, as the
        // final check shows, it is still flagged ExportedNso.
        invalid.Middlename = null;
        var notSelected = TestData.ValidListener("Сидоров", 1, 3, 4);
        var repo = Db.Get<IListenerRepo>();
        repo.Insert(new[] { mixed, invalid, notSelected });

        // Со статистикой (ANALYZE) SQLite обходит слушателей, а выгрузка их добавляет
        Execute("ANALYZE");

        var file = System.IO.Path.Combine(Db.Dir, "nso.db");
        // Runs off the test thread with a 30-second limit, so a hang fails the check instead of
        // stalling the run; the export reads from the database file at Db.Path.
        Assert.True(Task.Run(() => Db.Get<IExportNsoService>().Export(Db.Path, file, new[] { mixed, invalid })).Wait(TimeSpan.FromSeconds(30)));

        var unpacked = System.IO.Path.Combine(Db.Dir, "unpacked.db");
        // The export file is gzip-compressed SQLite, so it is unpacked before querying.
        using (var gzip = new GZipStream(File.OpenRead(file), CompressionMode.Decompress))
        using (var output = File.Create(unpacked))
            gzip.CopyTo(output);
        using (var connection = new SqliteConnection($"Data Source={unpacked};Pooling=False"))
        {
            connection.Open();
            // Returns the first column of every row as a string.
            List<string> Query(string sql)
            {
                using var command = new SqliteCommand(sql, connection);
                using var reader = command.ExecuteReader();
                var rows = new List<string>();
                while (reader.Read())
                    rows.Add(reader.GetString(0));
                return rows;
            }
            // Each program of a valid listener becomes its own Listeners row, with that program's
            // protocol number and date copied into the listener's education columns.
            Assert.Equal(new[] { "Петров 1 П-1 2024-03-15 00:00:00", "Петров 3 П-3 2024-03-20 00:00:00" },
                Query("select l.Lastname || ' ' || p.Code || ' ' || l.EducationProtocolNumber || ' ' || l.EducationAttestationDate " +
                      "from Listeners l join ListenerPrograms p on p.ListenerId = l.Id order by p.Code"));
            // Only Петров's two rows remain: Алексеев is invalid and Сидоров was not selected.
            Assert.Equal(new[] { "2" }, Query("select count(*) from Listeners"));
            // The Configurations table is not carried into the copy.
            Assert.Empty(Query("select name from sqlite_master where name = 'Configurations'"));
        }

        var flags = repo.GetListeners(null).ToDictionary(i => i.Lastname!, i => i.ExportedNso);
        // Selected listeners are flagged even when left out as invalid; the unselected one is not.
        Assert.Equal((true, true, false), (flags["Петров"], flags["Алексеев"], flags["Сидоров"]));
    }

    [Fact]
    public void EarlierDatabase_IsUpgraded_KeepingSettingsExportFlagAndEducation()
    {
        var listenerId = Guid.NewGuid().ToString().ToUpperInvariant();
        // Reference ids for form, duration and category, taken from the test data helpers.
        var (form, duration, category) = (TestData.FormId(1), TestData.DurationId(2), TestData.CategoryId(2));
        // Guids are written as uppercase text, the form in which the EF Core SQLite provider
        // stores them.
        string U(Guid id) => id.ToString().ToUpperInvariant();
        // The callback receives the database path and builds the older layout. Settings holds JSON
        // program sets and the Excel format, Listeners has a single Exported flag, and the
        // programs have no dates or protocol numbers.
        _db = new TestDatabase(path =>
        {
            using var connection = new SqliteConnection($"Data Source={path};Pooling=False");
            connection.Open();
            // In the $$ raw string, double braces interpolate and single braces stay literal JSON.
            using var command = new SqliteCommand($$"""
                CREATE TABLE Settings (Id INTEGER PRIMARY KEY AUTOINCREMENT, EducationCenterId TEXT NOT NULL, ProgramSet TEXT, ExcelFormat TEXT);
                CREATE TABLE EducationCenters (Id TEXT NOT NULL PRIMARY KEY, Name TEXT NOT NULL, Inn TEXT NULL);
                CREATE TABLE Listeners (Id TEXT NOT NULL PRIMARY KEY, Firstname TEXT, Lastname TEXT, Middlename TEXT, Snils TEXT,
                    Position TEXT, Category TEXT NOT NULL, EmployerName TEXT, EmployerInn TEXT, EmployerOwnership TEXT NOT NULL,
                    EmployerActivity TEXT NOT NULL, EmployerLocation TEXT NOT NULL, EducationAttestationDate TEXT NOT NULL,
                    EducationCompleted INTEGER NOT NULL, EducationProtocolNumber TEXT, Exported INTEGER NOT NULL);
                CREATE TABLE ListenerPrograms (Id TEXT NOT NULL PRIMARY KEY, ListenerId TEXT NOT NULL REFERENCES Listeners (Id) ON DELETE CASCADE,
                    Code INTEGER NOT NULL, EducationForm TEXT NOT NULL, Duration TEXT NOT NULL);
                INSERT INTO Settings (EducationCenterId, ProgramSet, ExcelFormat) VALUES ('{{CenterA}}',
                    '[{"Name":"Сварщики","Items":[{"Program":3,"EducationForm":1,"Duration":2}]}]',
                    '{"Columns":[{"Title":"Фамилия","ColumnType":{{(int)ColumnType.LastName}}}]}');
                INSERT INTO Listeners VALUES ('{{listenerId}}', 'Иван', 'Иванов', 'Иванович', '112-233-445 95', 'Сварщик', '{{U(category)}}',
                    'ООО Ромашка', '7707083893', '{{U(Ownership.OwnershipPrivate.Id)}}', '{{U(Constants.ActivityList[0].Id)}}', '{{U(TestData.LocationId(45))}}',
                    '2024-03-15 00:00:00', 1, 'П-9', 1);
                INSERT INTO ListenerPrograms VALUES ('{{U(Guid.NewGuid())}}', '{{listenerId}}', 1, '{{U(form)}}', '{{U(duration)}}'),
                                                    ('{{U(Guid.NewGuid())}}', '{{listenerId}}', 3, '{{U(form)}}', '{{U(duration)}}');
                """, connection);
            command.ExecuteNonQuery();
        });

        var configuration = Db.Get<IConfigurationService>();
        // The Settings columns are expected to reappear through the configuration service as its
        // three kinds.
        var set = Assert.Single(configuration.GetProgramSetsConfiguration().ProgramSets);
        Assert.Equal(("Сварщики", 3), (set.Name, set.Items.Single().Program));
        Assert.Equal(ColumnType.LastName, Assert.Single(configuration.GetExcelFormatConfiguration().Columns).ColumnType);
        Assert.Equal(Guid.Parse(CenterA), configuration.GetGeneralConfiguration().EducationCenterId);

        var listener = Assert.Single(Db.Get<IListenerService>().GetList());
        // The single Exported flag becomes ExportedRf, and ExportedNso starts false.
        Assert.True(listener.ExportedRf);
        Assert.False(listener.ExportedNso);
        Assert.Equal(2, listener.Education.Programs.Length);
        // Each program takes on the listener's attestation date, result and protocol number.
        Assert.All(listener.Education.Programs, p =>
            Assert.Equal((new DateTime(2024, 3, 15), true, "П-9"), (p.AttestationDate, p.Completed, p.ProtocolNumber)));
        Assert.True(listener.IsValid());
    }
}
