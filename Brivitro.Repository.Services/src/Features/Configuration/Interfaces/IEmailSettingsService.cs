/*
 * Email settings facade that reads and saves an EmailSettingsDTO and reports through a boolean
 * whether SMTP is configured.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces
{
    public interface IEmailSettingsService
    {
        /// <summary>
        /// This is the only method here whose cancellation token is optional, defaulting to none.
        /// </summary>
        Task<EmailSettingsDTO> GetEmailSettings(CancellationToken cancellationToken = default);
        Task SaveEmailSettings(EmailSettingsDTO emailSettingsDTO, CancellationToken cancellationToken);
        Task<bool> IsSmtpConfigured(CancellationToken cancellationToken);
    }
}
