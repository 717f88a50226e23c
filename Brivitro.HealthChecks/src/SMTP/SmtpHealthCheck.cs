/*
 * Checks mail readiness by loading the stored email settings, rejecting missing or incomplete
 * ones, and then opening a TCP connection to the configured host and port. A successful connection
 * yields a healthy result that carries the host and port. Any exception along the way, whether
 * from loading the settings or from connecting, is reported as smtp_connection_failed with its
 * message.
 */
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Brivitro.HealthChecks.Checks.SMTP;

public class SmtpHealthCheck : IHealthCheck
{
    private readonly IEmailSettingsService _emailSettingsService;

    public SmtpHealthCheck(IEmailSettingsService emailSettingsService)
    {
        _emailSettingsService = emailSettingsService;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var smtpSettings = await _emailSettingsService.GetEmailSettings(cancellationToken);

            // Null settings and settings that report themselves incomplete share the
            // smtp_not_configured outcome, and no connection is attempted for them.
            if (smtpSettings == null || smtpSettings.IsConfigurationIncomplete())
            {
                var notConfiguredData = new SmtpHealthCheckData
                {
                    Status = SmtpErrors.smtpNotConfigured.Code,
                    Error = SmtpErrors.smtpNotConfigured.Description
                };

                return HealthCheckResult.Unhealthy(SmtpErrors.smtpNotConfigured.Description,
                    data: notConfiguredData.ToDictionary());
            }

            CheckSmtpClientCreating(smtpSettings);

            var validData = new SmtpHealthCheckData
            {
                Status = SmtpErrors.smtpValid.Code,
                Host = smtpSettings.Host,
                Port = smtpSettings.Port
            };

            return HealthCheckResult.Healthy(SmtpErrors.smtpValid.Description, data: validData.ToDictionary());
        }
        catch (Exception ex)
        {
            var exceptionData = new SmtpHealthCheckData
            {
                Status = SmtpErrors.smtpConnectionFailed.Code,
                Error = ex.Message
            };

            return HealthCheckResult.Unhealthy(SmtpErrors.smtpConnectionFailed.Description,
                exception: ex, data: exceptionData.ToDictionary());
        }
    }

    /// <summary>
    /// Port!.Value throws InvalidOperationException when Port is null, and the caller's catch turns
    /// that into smtp_connection_failed. The TcpClient constructor connects synchronously and
    /// throws SocketException when the host can't be resolved or reached. Disposing it at once
    /// closes the connection, so only TCP reachability is tested, with no SMTP greeting, login or
    /// TLS.
    /// </summary>
    private static void CheckSmtpClientCreating(EmailSettingsDTO settings)
    {
        var smtpClient = new SmtpClient(settings.Host, settings.Port!.Value)
        {
            Credentials =
                new NetworkCredential(settings.Username, settings.Password),
            EnableSsl = settings.EncryptConnection
        };

        using var tcpClient = new TcpClient(settings.Host, settings.Port.Value);
    }
}
