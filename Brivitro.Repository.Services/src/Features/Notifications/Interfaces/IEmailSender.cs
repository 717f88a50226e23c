/*
 * Declares an email sender with a sender address property and an asynchronous send that receives
 * the SMTP settings on each call.
 */
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface IEmailSender
{
    string EmailFrom { get; }

    Task Send(string receipent, string subject, string body, string fromDisplayName, EmailSettingsDTO smtpConfiguration);
}
