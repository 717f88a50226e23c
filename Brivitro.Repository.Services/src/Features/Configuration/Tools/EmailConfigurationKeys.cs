/*
 * Holds the stored key for SMTP email settings, whose value is SMTP_EMAIL.
 */
namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public class EmailConfigurationKeys
    {
        public const string SMTP_EMAIL_CONFIGURATION = "SMTP_EMAIL";
    }
}
