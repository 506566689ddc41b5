/*
 * Looks up a company by INN asynchronously, with an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface ICompanySearchService
    {
        Task<Company> FindCompanyAsync(string inn, CancellationToken cancellationToken = default);
    }
}
