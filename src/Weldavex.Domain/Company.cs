/*
 * Company data found by INN; every field starts as an empty string, and Default returns such a
 * blank company.
 */
namespace Weldavex.Domain
{
    public class Company
    {
        public string Inn { get; set; } = "";

        public string Name { get; set; } = "";

        public string Okved { get; set; } = "";

        public string Okopf { get; set; } = "";

        public static Company Default() => new Company();
    }
}
