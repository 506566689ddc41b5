/*
 * Configuration access for the application. Unlike the repository, it changes program sets one at
 * a time: UpsertProgramSet replaces a set whose name matches regardless of case, and
 * DeleteProgramSet removes a set by name, also ignoring case.
 */
using Weldavex.Domain;
using Weldavex.Domain.Configuration;

namespace Weldavex.Common.Services
{
    public interface IConfigurationService
    {
        GeneralConfiguration GetGeneralConfiguration();

        ProgramConfiguration GetProgramConfiguration();

        ProgramSetsConfiguration GetProgramSetsConfiguration();

        ExcelFormatConfiguration GetExcelFormatConfiguration();

        void SaveGeneralConfiguration(GeneralConfiguration configuration);

        void SaveProgramConfiguration(ProgramConfiguration configuration);

        void UpsertProgramSet(ProgramSet set);

        void DeleteProgramSet(string name);

        void SaveExcelFormatConfiguration(ExcelFormatConfiguration configuration);
    }
}
