/*
 * SMTP settings for sending mail; port and encryption are nullable, so either may be left unset.
 */
namespace Brivitro.Repository.Services.Settings;

public class SMTPConfiguration
{
    public string EmailFrom { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string Host { get; set; }
    public int? Port { get; set; }
    public bool? Encrypted { get; set; }
}
