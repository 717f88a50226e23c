/*
 * Fetches one Entity Framework Configuration entity for the email settings, asynchronously with a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.Email
{
    public interface IEmailSettingsQueryService
    {
        Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetConfiguration(CancellationToken ct);
    }
}
