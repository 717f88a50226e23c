/*
 * Fetches one Entity Framework Configuration entity for the AzureAD settings, asynchronously with
 * a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.AzureAD
{
    public interface IAzureADSettingsQueryService
    {
        Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetConfiguration(CancellationToken ct);
    }
}
