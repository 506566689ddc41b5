// Stand-in for the company-search web API that WeldavexApiCompanySearchService asks, which can't be
// reached from here. It answers GET /Company?inn=<INN> with {"CompaniyList":[...]}: the companies of
// companies.json beside it that have that INN, an empty list when none has.
//   dotnet run --project stubs/CompanySearchApi -- --urls http://127.0.0.1:5080
//   WELDAVEX_API_URL=http://127.0.0.1:5080/ points the service at it
using System.Text.Json;

namespace CompanySearchApi;

public static class CompanySearchStub
{
    public static void Main(string[] args) => Create(args).Run();

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var companies = JsonSerializer.Deserialize<Company[]>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "companies.json")))!;
        // The service reads the names as they are written here (CompaniyList, Inn, ...), not camel-cased
        var asDeclared = new JsonSerializerOptions();

        app.MapGet("/Company", (string? inn) =>
            Results.Json(new { CompaniyList = companies.Where(i => i.Inn == inn).ToArray() }, asDeclared));
        return app;
    }
}

public record Company(string Inn, string Name, string Okved, string Okopf);
