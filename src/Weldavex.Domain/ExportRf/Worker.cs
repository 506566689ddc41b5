/*
 * Worker part of an RF export record: name parts, SNILS, position, and employer INN and title, all
 * optional strings.
 */
namespace Weldavex.Domain.ExportRf
{
    public class Worker
    {
        public string? LastName { get; set; }

        public string? FirstName { get; set; }

        public string? MiddleName { get; set; }

        public string? Snils { get; set; }

        public string? Position { get; set; }

        public string? EmployerInn { get; set; }

        public string? EmployerTitle { get; set; }
    }
}
