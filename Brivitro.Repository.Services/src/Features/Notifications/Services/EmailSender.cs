/*
 * Sends one HTML email per call over SMTP, using the settings passed into that call. When the
 * settings are missing or incomplete it logs and returns without sending. Any exception raised
 * while composing or sending is logged and not rethrown, so callers cannot see a failed send.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services;

public class EmailSender : IEmailSender
{
  private readonly SMTPConfiguration smtpConfiguration;
  private readonly ILogger<EmailSender> logger;

  public string EmailFrom => smtpConfiguration.EmailFrom;

  public EmailSender(ILogger<EmailSender> logger)
  {
    this.logger = logger;
  }

  /// <summary>
  /// Every setting here comes from the smtpConfiguration parameter, not from the field of the same
  /// name. The From display name gets the product name appended.
  /// </summary>
  public async Task Send(string receipent, string subject, string body, string fromDisplayName, EmailSettingsDTO smtpConfiguration)
  {
    try
    {
      if (!IsConfigured(smtpConfiguration))
      {
        logger.LogInformation("Email settings are not configured.");
        return;
      }

      using var mailMessage = new MailMessage();

      // The sender's display name gets the product name appended, for example "Ann (Brivitro)".
      mailMessage.From = new MailAddress(smtpConfiguration.EmailFrom, fromDisplayName + " (Brivitro)");
      mailMessage.Subject = subject;
      mailMessage.Body = body;
      mailMessage.IsBodyHtml = true;

      mailMessage.To.Add(new MailAddress(receipent));

      // IsConfigured has already confirmed that Port has a value, so .Value does not throw here.
      // Credentials are built even when the username and password are empty.
      var smtpClient = new SmtpClient(smtpConfiguration.Host, smtpConfiguration.Port!.Value)
      {
        Credentials = new NetworkCredential(smtpConfiguration.Username, smtpConfiguration.Password),
        EnableSsl = smtpConfiguration.EncryptConnection,
      };

      await smtpClient.SendMailAsync(mailMessage);
    }
    catch (Exception exc)
    {
      logger.LogError($"{nameof(EmailSender)} {exc} {Environment.NewLine} {exc.Message} {Environment.NewLine} {exc.InnerException?.Message}");
    }
  }

  /// <summary>
  /// Returns true only when the settings exist, EmailFrom passes EmailAddressAttribute, Port is set
  /// and Host is non-empty. Username, password and encryption are not checked.
  /// </summary>
  private bool IsConfigured(EmailSettingsDTO emailSettingsDTO)
  {
    if (emailSettingsDTO is null)
    {
      return false;
    }

    var validator = new EmailAddressAttribute();

    if (!validator.IsValid(emailSettingsDTO.EmailFrom))
    {
      return false;
    }

    return emailSettingsDTO.Port.HasValue && !string.IsNullOrEmpty(emailSettingsDTO.Host);
  }
}
