/*
 * One spreadsheet column: its optional header title and the listener field it feeds.
 */
namespace Weldavex.Domain.Configuration
{
    public class ColumnDescription
    {
        public string? Title { get; set; }

        public ColumnType ColumnType { get; set; }
    }
}
