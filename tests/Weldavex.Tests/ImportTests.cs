/*
 * Runs sample files through the three importers and checks the listeners each one produces. The
 * inputs are a comma-separated text file, Excel workbooks in .xlsx and .xls built with NPOI, and a
 * registry XML file. Each test writes its input into a temporary directory owned by the test class
 * instance and removed in Dispose. Codes and names in the files are checked against Guid ids
 * looked up through TestData and the Constants lists.
 */
using System.ComponentModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Weldavex.Core.Services.Impl;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;

namespace Weldavex.Tests;

public class ImportTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own directory; Dispose
    /// deletes it recursively along with its files.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("weldavex").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// Writes the content under the test directory and returns the full path that the importer is
    /// given.
    /// </summary>
    private string Write(string name, string content)
    {
        var path = Path.Combine(_dir, name);
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public void Textfile_ReadsGoodLines_SkipsCommentsAndMalformed_AndDropsRepeatedPrograms()
    {
        // The first line starts with # and is skipped as a comment, and the last line has too few
        // fields and is dropped. The programs field holds space-separated groups of program code,
        // form code and duration code joined by ';'. For example, "3;2;5" gives program 3 with
        // form code 2 and duration code 5. The second listener lists code 4 twice.
        var path = Write("listeners.txt", """
            # Фамилия, Имя, Отчество, СНИЛС, Должность, Категория, Работодатель, ИНН, Собственность, ОКВЭД, Место, Дата, Итог, Протокол, Программы
            Иванов, Иван, Иванович, 112-233-445 95, Сварщик, 2, ООО Ромашка, 7707083893, 4, 38, 45, 15.03.2024, 1, П-1, 1;1;2 3;2;5
            Петров, Пётр, Петрович, 112-233-445 95, Мастер, 1, ООО Ромашка, 7707083893, 4, 38, 2, 16.03.2024, 0, П-2, 4;1;2 4;3;3
            Сидоров, Сидор, без полей
            """);

        // ToList forces the whole file to be read before the assertions run.
        var listeners = new ImportTextfileService().ReadListeners(path).ToList();

        Assert.Equal(2, listeners.Count);
        var ivanov = listeners[0];
        Assert.Equal(("Иванов", "Иван", "Иванович"), (ivanov.Lastname, ivanov.Firstname, ivanov.Middlename));
        Assert.Equal(TestData.CategoryId(2), ivanov.Category);
        // The activity field holds a numeric code; the importer resolves it to the ActivityList
        // entry whose OKVED is "41".
        Assert.Equal(Constants.ActivityList.First(i => i.Okved == "41").Id, ivanov.Employer.Activity);
        Assert.Equal(new DateTime(2024, 3, 15), ivanov.Education.AttestationDate);
        // A result field of 1 gives Completed true, and 0 gives false for the second listener.
        Assert.True(ivanov.Education.Completed);
        Assert.Equal(new[] { 1, 3 }, ivanov.Education.Programs.Select(p => p.Code));
        Assert.Equal(TestData.FormId(2), ivanov.Education.Programs[1].EducationForm);
        Assert.Equal(TestData.DurationId(5), ivanov.Education.Programs[1].Duration);
        Assert.True(ivanov.IsValid());

        var petrov = listeners[1];
        Assert.False(petrov.Education.Completed);
        Assert.Equal(TestData.LocationId(2), petrov.Employer.Location);
        // The repeated program code 4 yields a single program, which carries that line's protocol
        // number.
        var program = Assert.Single(petrov.Education.Programs);
        Assert.Equal((4, "П-2"), (program.Code, program.ProtocolNumber));
    }

    /// <summary>
    /// The column list follows the default import format order. Skip columns are present in the
    /// sheet but never read.
    /// </summary>
    [Theory]
    [InlineData("listeners.xlsx")]
    [InlineData("listeners.xls")]
    public void Excel_ReadsColumnsOfDefaultFormat_IntoTheirFields_AndSkipsBlankRows(string name)
    {
        // Порядок столбцов формата по умолчанию (ConfigurationService)
        var columns = new[]
        {
            ColumnType.Skip, ColumnType.LastName, ColumnType.FirstName, ColumnType.MiddleName, ColumnType.Snils,
            ColumnType.EmployerName, ColumnType.EmployerInn, ColumnType.Position, ColumnType.EmployerOwnership,
            ColumnType.EmployerActivity, ColumnType.EmployerLocation, ColumnType.Skip, ColumnType.Skip,
            ColumnType.EducationProgram, ColumnType.EducationProtocolNumber, ColumnType.EducationAttestationDate,
            ColumnType.EducationCompleted, ColumnType.EducationForm, ColumnType.EducationDuration, ColumnType.Category
        }.Select(t => new ColumnDescription { Title = t.ToString(), ColumnType = t }).ToArray();

        var path = Path.Combine(_dir, name);
        // The file extension selects the workbook type, HSSF for .xls and XSSF for .xlsx, so both
        // formats get the same cells.
        IWorkbook workbook = name.EndsWith(".xls") ? new HSSFWorkbook() : new XSSFWorkbook();
        var sheet = workbook.CreateSheet("Слушатели");
        var dateStyle = workbook.CreateCellStyle();
        // The date style makes the cell a numeric date with a display format, which covers the
        // importer's date-cell path.
        dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("dd.mm.yyyy");
        var header = sheet.CreateRow(0);
        for (var j = 0; j < columns.Length; j++)
            header.CreateCell(j).SetCellValue(columns[j].Title);

        // Writes one data row with the values left null as blank cells. The INN in column 6 is
        // written as a number, so it must read back as "7707083893" with no decimal part. The
        // attestation date is either a real date cell or plain text.
        void Row(int index, string lastname, string activity, object date, string result)
        {
            var row = sheet.CreateRow(index);
            string?[] values =
            {
                "1", lastname, "Иван", "Иванович", "112-233-445 95", "ООО Ромашка", null, "Сварщик",
                "Частная собственность", activity, "Бердск", "x", "x",
                "Оказание первой помощи пострадавшим", "П-7", null, result, "очная", "8 ч.", "Специалисты"
            };
            for (var j = 0; j < values.Length; j++)
                if (values[j] != null)
                    row.CreateCell(j).SetCellValue(values[j]);
            row.CreateCell(6).SetCellValue(7707083893d);
            var dateCell = row.CreateCell(15);
            if (date is DateTime d) { dateCell.SetCellValue(d); dateCell.CellStyle = dateStyle; }
            else dateCell.SetCellValue((string)date);
        }
        // Row 2 is never created, so the importer has to pass over the gap. The first row names
        // its activity in words, and the second gives it as an OKVED code with text.
        Row(1, "Иванов", "Строительство зданий", new DateTime(2024, 3, 15), "Удовлетворительно");
        Row(3, "Петров", "41.20 Строительство жилых зданий", "16.03.2024", "Неудовлетворительно");
        using (var file = File.Create(path))
            workbook.Write(file);

        // Progress reporting is on, and the handler records each reported percentage so the test
        // can check that the import ends at 100.
        var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        var progress = new List<int>();
        worker.ProgressChanged += (_, e) => progress.Add(e.ProgressPercentage);

        var listeners = new ImportExcelService().ReadListeners(columns, path, worker).ToList();

        // Both name lists are sorted before comparing, so the order in which rows are returned
        // does not matter.
        Assert.Equal(new[] { "Петров", "Иванов" }.Order(), listeners.Select(i => i.Lastname).Order());
        var ivanov = listeners.Single(i => i.Lastname == "Иванов");
        Assert.Equal(("Иван", "Иванович", "112-233-445 95"), (ivanov.Firstname, ivanov.Middlename, ivanov.Snils));
        Assert.Equal(("ООО Ромашка", "7707083893", "Сварщик"), (ivanov.Employer.Name, ivanov.Employer.Inn, ivanov.Position));
        // The text values map to ids: "Специалисты" to category 2, "Частная собственность" to
        // private ownership, "Бердск" to location 2, "очная" to form 1 and "8 ч." to duration 2.
        Assert.Equal(TestData.CategoryId(2), ivanov.Category);
        Assert.Equal(Ownership.OwnershipPrivate.Id, ivanov.Employer.Ownership);
        Assert.Equal(TestData.LocationId(2), ivanov.Employer.Location);
        Assert.Equal(new DateTime(2024, 3, 15), ivanov.Education.AttestationDate);
        Assert.True(ivanov.Education.Completed);
        var program = Assert.Single(ivanov.Education.Programs);
        Assert.Equal((1, TestData.FormId(1), TestData.DurationId(2), "П-7"),
            (program.Code, program.EducationForm, program.Duration, program.ProtocolNumber));
        Assert.True(ivanov.IsValid());

        var petrov = listeners.Single(i => i.Lastname == "Петров");
        // "41.20 Строительство жилых зданий" resolves through its OKVED code to the same activity
        // as the name-only value in the first row.
        Assert.Equal(ivanov.Employer.Activity, petrov.Employer.Activity);   // по коду ОКВЭД
        Assert.Equal(new DateTime(2024, 3, 16), petrov.Education.AttestationDate);
        Assert.False(petrov.Education.Completed);
        Assert.Equal(100, progress.Last());
    }

    [Fact]
    public void RegistryXml_JoinsRecordsOfOnePersonUnderOneProtocol()
    {
        // Each record describes the same person. Only the program id and protocol number change
        // between records.
        static string Record(int program, string protocol) => $"""
              <RegistryRecord>
                <Worker><LastName>Иванов</LastName><FirstName>Иван</FirstName><MiddleName>Иванович</MiddleName>
                  <Snils>112-233-445 95</Snils><Position>Сварщик</Position><EmployerInn>7707083893</EmployerInn><EmployerTitle>ООО Ромашка</EmployerTitle></Worker>
                <Organization><Inn>5401000000</Inn><Title>Учебный центр</Title></Organization>
                <Test isPassed="true" learnProgramId="{program}"><Date>2024-03-15</Date><ProtocolNumber>{protocol}</ProtocolNumber><LearnProgramTitle>-</LearnProgramTitle></Test>
              </RegistryRecord>
            """;
        // Programs 1 and 3 share protocol П-1 and program 4 has П-2. Grouping by person and
        // protocol should therefore give two listeners.
        var path = Write("registry.xml", $"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<RegistrySet>{Record(1, "П-1")}{Record(3, "П-1")}{Record(4, "П-2")}</RegistrySet>");

        var listeners = new ImportXmlService().ReadListeners(path).ToList();

        Assert.Equal(2, listeners.Count);
        var first = listeners.Single(i => i.Education.ProtocolNumber == "П-1");
        Assert.Equal(("Иванов", "Иван", "ООО Ромашка"), (first.Lastname, first.Firstname, first.Employer.Name));
        Assert.Equal(new[] { 1, 3 }, first.Education.Programs.Select(p => p.Code));
        // Each joined program takes its attestation date from the Date of its own Test element.
        Assert.All(first.Education.Programs, p => Assert.Equal(new DateTime(2024, 3, 15), p.AttestationDate));
        Assert.True(first.Education.Completed);
    }
}
