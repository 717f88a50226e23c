/*
 * Write contract with two asynchronous saves, one for the basic settings as a whole and one for
 * the portal URL alone, each taking a cancellation token.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands
{
    public interface IBaseSettingsCommandService
    {
        Task SaveBaseSettingsAsync(BasicSettingsDTO basicSettingsDTO, CancellationToken ct);
        Task SavePortalUrlAsync(PortalUrlDTO portalUrlDTO, CancellationToken ct);
    }
}
