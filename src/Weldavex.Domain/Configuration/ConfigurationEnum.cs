/*
 * Key for each kind of stored configuration; Entity.Configuration uses it as its primary key.
 */
namespace Weldavex.Domain.Configuration
{
    public enum ConfigurationEnum
    {
        ExcelFormatConfiguration,
        ProgramConfigurations,
        ProgramSetConfigurations
    }
}
