/*
 * Listener query filter: an employer INN, plus flags that drop listeners already exported.
 */
namespace Weldavex.Domain.Dto
{
    public class Filter
    {
        public string? EmployeeInn { get; set; }

        public bool NotExportedRf { get; set; }

        public bool NotExportedNso { get; set; }
    }
}
