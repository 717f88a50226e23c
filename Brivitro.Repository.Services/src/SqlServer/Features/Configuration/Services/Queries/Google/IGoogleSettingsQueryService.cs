/*
 * Declares an asynchronous read of the Configuration entity. The return type is fully qualified
 * because, inside this namespace, Configuration would resolve to a namespace segment.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Google
{
    public interface IGoogleSettingsQueryService
    {
        Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetConfiguration(CancellationToken ct = default);
    }
}
