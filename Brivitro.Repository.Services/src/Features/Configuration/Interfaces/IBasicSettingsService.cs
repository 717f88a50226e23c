/*
 * Basic settings facade: it reads the settings DTO and the boolean from GetWebTrackinEnabled, and
 * saves either the whole settings DTO or only the portal URL, all asynchronously with a
 * cancellation token.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces
{
    public interface IBasicSettingsService
    {
        Task<BasicSettingsDTO> GetBaseSettings(CancellationToken cancellationToken);
        Task<bool> GetWebTrackinEnabled(CancellationToken cancellationToken);
        Task SaveBaseSettings(BasicSettingsDTO settingsDTO, CancellationToken cancellationToken);
        Task SavePortalUrl(PortalUrlDTO portalUrlDTO, CancellationToken cancellationToken);
    }
}
