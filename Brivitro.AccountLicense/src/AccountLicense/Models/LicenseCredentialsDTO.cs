/*
 * Carries the online licence credentials: a subscription token and an optional account id.
 */
namespace Brivitro.AccountLicense.Models
{
    public class LicenseCredentialsDTO
    {
        public string SubscriptionToken { get; set; }
        public int? AccountId { get; set; }
    }
}
