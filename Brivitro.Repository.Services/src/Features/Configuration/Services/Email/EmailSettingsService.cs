/*
 * Reads and writes email settings through separate query and command services, keeping them as a
 * JSON value that is turned back into an EmailSettingsDTO on read. IsSmtpConfigured is derived
 * from that same read, so it follows whatever GetEmailSettings returns.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.Email;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Services.Email
{
    public class EmailSettingsService : IEmailSettingsService
    {
        public readonly IEmailSettingsQueryService emailSettingsQueryService;
        public readonly IEmailSettingsCommandService emailSettingsCommandService;

        public EmailSettingsService(
            IEmailSettingsQueryService emailSettingsQueryService,
            IEmailSettingsCommandService emailSettingsCommandService)
        {
            this.emailSettingsQueryService = emailSettingsQueryService;
            this.emailSettingsCommandService = emailSettingsCommandService;
        }

        public async Task<EmailSettingsDTO> GetEmailSettings(CancellationToken cancellationToken)
        {
            var configuration = await emailSettingsQueryService.GetConfiguration(cancellationToken);

            // A missing entry and an empty value both count as no settings and return
            // EmailSettingsDTO.Empty without any attempt to parse.
            if (configuration is null ||
                string.IsNullOrEmpty(configuration.Value))
            {
                return EmailSettingsDTO.Empty;
            }

            // Newtonsoft maps the JSON properties onto the DTO; a malformed value throws here
            // instead of being reported as unconfigured.
            return JsonConvert.DeserializeObject<EmailSettingsDTO>(configuration.Value);
        }

        public async Task<bool> IsSmtpConfigured(CancellationToken cancellationToken)
        {
            var result = await GetEmailSettings(cancellationToken);
            return result.IsNotEmpty();
        }

        public async Task SaveEmailSettings(EmailSettingsDTO emailSettingsDTO, CancellationToken cancellationToken)
        {
            // The DTO is passed to the command service unchanged; this method does no validation
            // of its own.
            await emailSettingsCommandService.SaveConfiguration(emailSettingsDTO, cancellationToken);
        }
    }
}
