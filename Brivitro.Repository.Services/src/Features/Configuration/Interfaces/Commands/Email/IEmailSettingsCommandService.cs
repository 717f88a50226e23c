/*
 * Write contract that saves email settings given as an EmailSettingsDTO, asynchronously and with a
 * cancellation token.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands.Email
{
    public interface IEmailSettingsCommandService
    {
        Task SaveConfiguration(EmailSettingsDTO emailSettingsDTO, CancellationToken cancellationToken);
    }
}
