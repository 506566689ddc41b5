/*
 * Passes configuration reads and writes through to the repository held in the only field, and adds
 * two behaviours of its own. An empty Excel format configuration is answered with a built-in
 * default column layout. Program sets are edited by reading the whole sets configuration, changing
 * its list in memory and saving it back. Set names are matched without regard to case by comparing
 * their ToUpperInvariant forms.
 */
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;

namespace Weldavex.Core.Services.Impl;

public class ConfigurationService : IConfigurationService
{
    /// <summary>
    /// The repository is the only state; every public method reads from it or writes to it.
    /// </summary>
    private readonly IConfigurationRepo _configurationRepo;

    public ConfigurationService(IConfigurationRepo configurationRepo)
    {
        _configurationRepo = configurationRepo;
    }

    public GeneralConfiguration GetGeneralConfiguration()
    {
        return _configurationRepo.GetGeneralConfiguration();
    }

    public ProgramConfiguration GetProgramConfiguration()
    {
        return _configurationRepo.GetProgramConfiguration();
    }

    public ProgramSetsConfiguration GetProgramSetsConfiguration()
    {
        return _configurationRepo.GetProgramSetsConfiguration();
    }

    public ExcelFormatConfiguration GetExcelFormatConfiguration()
    {
        var configuration = _configurationRepo.GetExcelFormatConfiguration();

        // The default replaces an empty result only in the returned value; it is not saved, so
        // each call builds a fresh default until SaveExcelFormatConfiguration stores something.
        if(configuration.IsEmpty)
            configuration = GetDefaultExcelFormat();

        return configuration;
    }

    /// <summary>
    /// Builds twenty column descriptions in list order. Skip sits at zero-based positions 0, 11 and
    /// 12, so those positions map to no field, and Category comes last at position 19.
    /// </summary>
    private static ExcelFormatConfiguration GetDefaultExcelFormat()
    {
        return new ExcelFormatConfiguration()
        {
            Columns = new List<ColumnDescription>()
            {
                new ColumnDescription() {Title="Не использовать",ColumnType=ColumnType.Skip},
                new ColumnDescription() {Title="Фамилия",ColumnType=ColumnType.LastName},
                new ColumnDescription() {Title="Имя",ColumnType=ColumnType.FirstName},
                new ColumnDescription() {Title="Отчество",ColumnType=ColumnType.MiddleName},
                new ColumnDescription() {Title="СНИЛС",ColumnType=ColumnType.Snils},
                new ColumnDescription() {Title="Работодатель",ColumnType=ColumnType.EmployerName},
                new ColumnDescription() {Title="ИНН Работодателя",ColumnType=ColumnType.EmployerInn},
                new ColumnDescription() {Title="Должность",ColumnType=ColumnType.Position},
                new ColumnDescription() {Title="Форма собственности",ColumnType=ColumnType.EmployerOwnership},
                new ColumnDescription() {Title="ОКВЭД",ColumnType=ColumnType.EmployerActivity},
                new ColumnDescription() {Title="Расположение",ColumnType=ColumnType.EmployerLocation},
                new ColumnDescription() {Title="Не использовать",ColumnType=ColumnType.Skip},
                new ColumnDescription() {Title="Не использовать",ColumnType=ColumnType.Skip},
                new ColumnDescription() {Title="Учебная программа",ColumnType=ColumnType.EducationProgram},
                new ColumnDescription() {Title="Номер протокола",ColumnType=ColumnType.EducationProtocolNumber},
                new ColumnDescription() {Title="Дата аттестации",ColumnType=ColumnType.EducationAttestationDate},
                new ColumnDescription() {Title="Результат",ColumnType=ColumnType.EducationCompleted},
                new ColumnDescription() {Title="Форма обучения",ColumnType=ColumnType.EducationForm},
                new ColumnDescription() {Title="Длительность",ColumnType=ColumnType.EducationDuration},
                new ColumnDescription() {Title="Категория",ColumnType=ColumnType.Category}
            }
        };
    }

    public void SaveGeneralConfiguration(GeneralConfiguration configuration)
    {
        _configurationRepo.SaveGeneralConfiguration(configuration);
    }

    public void SaveProgramConfiguration(ProgramConfiguration configuration)
    {
        _configurationRepo.SaveProgramConfiguration(configuration);
    }

    public void UpsertProgramSet(ProgramSet set)
    {
        // Read-modify-write: the complete sets configuration is loaded, edited and saved as a
        // whole.
        var programs = _configurationRepo.GetProgramSetsConfiguration();
        // Only the first case-insensitive match is found, so a set named "welding" is replaced by
        // one named "WELDING", and the stored name takes the new casing.
        var existed = programs.ProgramSets.FirstOrDefault(i => i.Name.ToUpperInvariant() == set.Name.ToUpperInvariant());
        if (existed is not null)
            programs.ProgramSets.Remove(existed);

        // The new or replacing set is appended, so a replaced set moves to the end of the list.
        programs.ProgramSets.Add(set);

        _configurationRepo.SaveProgramSetsConfiguration(programs);
    }

    public void DeleteProgramSet(string name)
    {
        var programs = _configurationRepo.GetProgramSetsConfiguration();
        var existed = programs.ProgramSets.FirstOrDefault(i => i.Name.ToUpperInvariant() == name.ToUpperInvariant());
        // The configuration is written back only when a matching set was removed; an unknown name
        // causes no save at all.
        if (existed is not null)
        {
            programs.ProgramSets.Remove(existed);
            _configurationRepo.SaveProgramSetsConfiguration(programs);

        }
    }

    public void SaveExcelFormatConfiguration(ExcelFormatConfiguration configuration)
    {
        _configurationRepo.SaveExcelFormatConfiguration(configuration);
    }
}
