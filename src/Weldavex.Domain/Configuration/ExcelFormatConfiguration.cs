/*
 * Ordered column layout for spreadsheet import.
 */
using System.Collections.Generic;

namespace Weldavex.Domain.Configuration
{
    public class ExcelFormatConfiguration
    {
        public ICollection<ColumnDescription> Columns { get; set; } = new List<ColumnDescription>();

        public static ExcelFormatConfiguration Empty => new ExcelFormatConfiguration();

        /// <summary>
        /// True for a null or an empty column list, so an unset layout can be told apart from a
        /// real one.
        /// </summary>
        public bool IsEmpty => Columns == null || Columns.Count == 0;

        public ConfigurationEnum ConfigurationType => ConfigurationEnum.ExcelFormatConfiguration;
    }
}
