/*
 * Raw reads behind the basic settings: all basic Configuration entities, the single entity
 * returned by GetWebTrackingConfig, and the allowed avatar extensions as plain strings, each
 * asynchronous.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries
{
    public interface IBasicSettingsQueryService
    {
        Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration>> GetBasicSettings(CancellationToken ct);
        Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetWebTrackingConfig(CancellationToken ct);
        Task<IEnumerable<string>> GetWebAllowAvatarExtensions(CancellationToken ct);
    }
}
