/*
 * Storage contract for the four configuration kinds, with one getter and one save per kind; each
 * save takes the whole configuration object rather than single items.
 */
using Weldavex.Domain.Configuration;

namespace Weldavex.Common.Services.Db
{
    public interface IConfigurationRepo
    {
        ExcelFormatConfiguration GetExcelFormatConfiguration();

        GeneralConfiguration GetGeneralConfiguration();

        ProgramConfiguration GetProgramConfiguration();

        ProgramSetsConfiguration GetProgramSetsConfiguration();

        void SaveExcelFormatConfiguration(ExcelFormatConfiguration configuration);

        void SaveGeneralConfiguration(GeneralConfiguration configuration);

        void SaveProgramConfiguration(ProgramConfiguration configuration);

        void SaveProgramSetsConfiguration(ProgramSetsConfiguration configuration);
    }
}
