/*
 * Write contract that saves API settings given as an ApiSettingsDTO, asynchronously and with a
 * cancellation token.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands
{
    public interface IApiSettingsCommandService
    {
        Task SaveApiSettings(ApiSettingsDTO apiSettingsDTO, CancellationToken cancellationToken);
    }
}
