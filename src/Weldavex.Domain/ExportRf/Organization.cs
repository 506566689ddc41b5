/*
 * Organization part of an RF export record: INN and title.
 */
namespace Weldavex.Domain.ExportRf
{
    public class Organization
    {
        public string? Inn { get; set; }

        public string? Title { get; set; }
    }
}
