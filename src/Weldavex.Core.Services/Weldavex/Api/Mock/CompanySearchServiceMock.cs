/*
 * Implements ICompanySearchService by waiting two seconds, without observing the cancellation
 * token, and then returning the same fixed company whatever INN is passed.
 */
using Weldavex.Common.Services;
using Weldavex.Domain;

namespace Weldavex.Api.Mock;

public class CompanySearchServiceMock : ICompanySearchService
{
	public async Task<Company> FindCompanyAsync(string inn, CancellationToken cancellationToken = default)
	{
		await Task.Delay(TimeSpan.FromSeconds(2));

		return new Company
		{
			Inn = "123456789012",
			Okopf = "",
			Okved = "62.01",
			Name = "ИВАНОВ ИВАН ИВАНОВИЧ"
		};
	}
}
