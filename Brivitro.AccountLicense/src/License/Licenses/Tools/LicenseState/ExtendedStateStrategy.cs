/*
 * Grants a grace period of ADDITIONAL_DAYS days after the subscription end. A licence passes when
 * it has started and today is no later than the end day plus 14. Through LicenseStatePicker it is
 * reached only after the Valid check fails, so in practice it covers the days just after expiry.
 */
using System;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.License.Licenses.Tools.LicenseState
{
    public class ExtendedStateStrategy : BaseStateStrategy, ILicenseStateStrategy
    {
        public const long ADDITIONAL_DAYS = 14;

        public LicenseStateDTO GetState(FileLicenseModel selectedPackage)
        {
            // The reported date is the last grace day: the end's UTC date plus 14 days.
            var date = DateTimeOffset.FromUnixTimeSeconds(selectedPackage.SubscriptionEnd).AddDays(ADDITIONAL_DAYS).Date;

            return new LicenseStateDTO(LicenseStateEnum.Extended, date);
        }

        public bool Validate(FileLicenseModel selectedPackage)
        {
            // The 14 days are added before normalising, so the boundary is a whole day and
            // inclusive.
            return IsOlderThan(LicenseUnixTimeNormalizer.GetNormalizedCurrentDate(),
                LicenseUnixTimeNormalizer.Normalize(DateTimeOffset.FromUnixTimeSeconds(selectedPackage.SubscriptionEnd)
                    .AddDays(ADDITIONAL_DAYS)
                    .ToUnixTimeSeconds())) &&
                   IsOlderThan(LicenseUnixTimeNormalizer.Normalize(selectedPackage.SubscriptionStart),
                       LicenseUnixTimeNormalizer.GetNormalizedCurrentDate());
        }
    }
}
