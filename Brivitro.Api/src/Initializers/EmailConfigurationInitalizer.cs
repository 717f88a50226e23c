/*
 * Copies the SMTP section into the repository's e-mail settings once. ShouldInitialize answers
 * true only when a host is configured and the repository reports no SMTP server yet, and
 * Initialize then saves the section's values. InitializeMiddleware calls the two in that order.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Initializers;

/// <summary>
/// Stores the SMTP settings of appsettings.json ("SMTP" section) as the repository's e-mail settings when the
/// repository has none yet, so that a configured server sends notifications from the first start.
/// </summary>
public class EmailConfigurationInitalizer : IInitializer
{
    private readonly IEmailSettingsService emailSettingsService;
    private readonly SMTPConfiguration smtpConfiguration;

    public EmailConfigurationInitalizer(IEmailSettingsService emailSettingsService, IOptions<SMTPConfiguration> smtpConfiguration)
    {
        this.emailSettingsService = emailSettingsService;
        this.smtpConfiguration = smtpConfiguration.Value;
    }

    public string Description => "E-mail settings from the SMTP section of appsettings.json";

    public async Task<bool> ShouldInitialize(CancellationToken cancellationToken = default)
    {
        // A blank host means the section is absent or unfilled, so nothing is written and the
        // repository is not queried.
        if (string.IsNullOrWhiteSpace(smtpConfiguration?.Host))
        {
            return false;
        }

        return !await emailSettingsService.IsSmtpConfigured(cancellationToken);
    }

    public async Task<Result> Initialize(CancellationToken cancellationToken = default)
    {
        // An unset Encrypted is saved as false, an unencrypted connection; the other values go
        // over as they stand.
        var settings = new EmailSettingsDTO(
            smtpConfiguration.EmailFrom,
            smtpConfiguration.Host,
            smtpConfiguration.Port,
            smtpConfiguration.Username,
            smtpConfiguration.Password,
            smtpConfiguration.Encrypted ?? false);
        // A failing save throws rather than returning a failure. InitializeMiddleware catches it,
        // logs it and retries the pass a minute later.
        await emailSettingsService.SaveEmailSettings(settings, cancellationToken);
        return Result.Success();
    }
}
