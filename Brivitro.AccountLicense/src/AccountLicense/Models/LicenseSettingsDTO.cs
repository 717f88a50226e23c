/*
 * Carries the offline license text, its name and optional online credentials together.
 */
namespace Brivitro.AccountLicense.Models
{
    public class LicenseSettingsDTO
    {
        public string? License { get; set; }
        public string? LicenseName { get; set; }
        public LicenseCredentialsDTO? LicenseCredentials { get; set; }
    }
}
