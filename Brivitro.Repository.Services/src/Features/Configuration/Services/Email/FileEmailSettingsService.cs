/*
 * Supplies email settings from bound SMTPConfiguration options instead of a store, so reads return
 * the options value and saves are accepted but discarded.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Services.Email
{
    public class FileEmailSettingsService : IEmailSettingsService
    {
        private readonly IOptions<SMTPConfiguration> smtpConfigurationOptions;

        public FileEmailSettingsService(IOptions<SMTPConfiguration> smtpConfigurationOptions)
        {
            this.smtpConfigurationOptions = smtpConfigurationOptions;
        }

        public Task<EmailSettingsDTO> GetEmailSettings(CancellationToken cancellationToken)
        {
            var smtpConfiguration = smtpConfigurationOptions.Value; ;

            // Null strings become empty strings and a null Encrypted becomes its type's default,
            // so the DTO never receives null for these fields; Port is passed through as is.
            var result = new EmailSettingsDTO(
                smtpConfiguration.EmailFrom ?? string.Empty,
                smtpConfiguration.Host ?? string.Empty,
                smtpConfiguration.Port,
                smtpConfiguration.Username ?? string.Empty,
                smtpConfiguration.Password ?? string.Empty,
                smtpConfiguration.Encrypted ?? default
                );

            return Task.FromResult(result);
        }

        public async Task<bool> IsSmtpConfigured(CancellationToken cancellationToken)
        {
            var result = await GetEmailSettings(cancellationToken);
            return result.IsNotEmpty();
        }

        /// <summary>
        /// Returns a completed task without touching the options, so callers see success while
        /// later reads still return the configured values.
        /// </summary>
        public Task SaveEmailSettings(EmailSettingsDTO emailSettingsDTO, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }
}
