/*
 * Body of the company-search reply; the property name is matched against the JSON key exactly as
 * spelled.
 */
namespace Weldavex.Domain.Dto
{
    public class WeldavexApiCompaniesResponse
    {
        public Company[]? CompaniyList { get; set; }
    }
}
