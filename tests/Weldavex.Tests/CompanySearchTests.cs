/*
 * Runs the company search against the search stub, started in-process on a local port. A known INN
 * comes back with all four fields and an ownership kind derived from them. An unknown or malformed
 * INN yields a blank company.
 */
using CompanySearchApi;
using Weldavex.Common.Services;
using Weldavex.Domain;
using Weldavex.Domain.Helpers;

namespace Weldavex.Tests;

public class CompanySearchTests
{
    [Fact]
    public async Task FindCompany_AsksTheApiAtTheSetAddress_AndFallsBackToDefault()
    {
        // Port 0 lets the system choose a free port; the chosen address is read back from api.Urls
        // after start.
        await using var api = CompanySearchStub.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
        await api.StartAsync();
        // This is set before the service is resolved, and a trailing slash is appended to the bare
        // address.
        Environment.SetEnvironmentVariable("WELDAVEX_API_URL", api.Urls.Single() + "/");
        using var db = new TestDatabase();
        var service = db.Get<ICompanySearchService>();

        var company = await service.FindCompanyAsync("5433112232");
        Assert.Equal(("5433112232", "ГБУ НСО \"ЦЕНТР ОХРАНЫ ТРУДА\"", "85.42", "75203"), (company.Inn, company.Name, company.Okved, company.Okopf));
        Assert.Equal(Ownership.OwnershipGovernment.Id, OwnershipHelper.Get(company).Id);
        Assert.Equal(Ownership.OwnershipPrivate.Id, OwnershipHelper.Get(await service.FindCompanyAsync("540512345670")).Id);

        // An 8-digit INN and an unlisted 10-digit INN both yield the blank company, whose
        // ownership is Other.
        foreach (var inn in new[] { "54331122", "5406000000" })
        {
            var none = await service.FindCompanyAsync(inn);
            Assert.Equal(("", ""), (none.Inn, none.Name));
            Assert.Equal(Ownership.OwnershipOther.Id, OwnershipHelper.Get(none).Id);
        }
    }
}
