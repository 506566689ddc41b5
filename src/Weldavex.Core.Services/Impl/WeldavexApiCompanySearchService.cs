/*
 * Looks up a company by INN through an HTTP API whose base address comes from the WELDAVEX_API_URL
 * environment variable or a built-in fallback. Each call builds and disposes its own HttpClient,
 * fetches and deserializes the JSON response and maps its first company. An INN of the wrong
 * length, an empty list or any exception all produce Company.Default().
 */
using Weldavex.Common.Services;
using Weldavex.Domain;
using Weldavex.Domain.Dto;

namespace Weldavex.Core.Services.Impl;

public class WeldavexApiCompanySearchService : ICompanySearchService
{
	private const int AttemptsCount = 5;
	private const string NullResponse = "null";
    private string Url = Environment.GetEnvironmentVariable("WELDAVEX_API_URL") ?? "https://company-search.example/";
    private const string GetQueryTemplate = "Company?inn={INN}";

	public async Task<Company> FindCompanyAsync(string inn, CancellationToken cancellationToken = default)
	{
		// The INN must have exactly one of the two lengths held in Constants; other strings never
		// reach the network.
		if (string.IsNullOrWhiteSpace(inn)||(inn.Length != Constants.InnUlLength && inn.Length != Constants.InnIpLength))
			return Company.Default();
		
		try
		{
			using var httpClient = BuildHttpClient();
			var res = await GetCompaniesAsync(httpClient, inn, cancellationToken);


			if (res is null || !(res.CompaniyList?.Any() ?? false))
				return Company.Default();

			return BuildResult(res, inn);
		}
		catch
		{
			return Company.Default();
		}
	}

	private HttpClient BuildHttpClient()
	{
		// Passing true makes the client dispose the handler along with itself.
		return new HttpClient(new SocketsHttpHandler() { PooledConnectionLifetime = TimeSpan.FromSeconds(10) }, true)
		{
			BaseAddress = new Uri(Url)
		};
	}

	private async Task<WeldavexApiCompaniesResponse?> GetCompaniesAsync(HttpClient httpClient, string inn, CancellationToken cancellationToken = default)
	{
		
		var url = GetQueryTemplate.Replace("{INN}", inn);
		using var response = await httpClient.GetAsync(url, cancellationToken);
		response.EnsureSuccessStatusCode();

		var responseContent = await response.Content.ReadAsStringAsync();

		return System.Text.Json.JsonSerializer.Deserialize<WeldavexApiCompaniesResponse>(responseContent);
	}

	private Company BuildResult(WeldavexApiCompaniesResponse response,string inn)
	{
		// Only the first company in the list is used; the check in FindCompanyAsync guarantees the
		// list is non-empty here.
		var first = response.CompaniyList![0];
		return new Company
		{
			Inn = first.Inn,
			Name = first.Name,
			Okved = first.Okved,
			Okopf = first.Okopf
		};
	}
}
