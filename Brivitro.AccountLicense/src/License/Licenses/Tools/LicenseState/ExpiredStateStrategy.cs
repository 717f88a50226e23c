/*
 * Marks a licence Expired once its end day is on or before today. The state carries the UTC
 * calendar date of SubscriptionEnd.
 */
using System;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.License.Licenses.Tools.LicenseState
{
    public class ExpiredStateStrategy : BaseStateStrategy, ILicenseStateStrategy
    {
        public LicenseStateDTO GetState(FileLicenseModel selectedPackage)
        {
            // The date is the end timestamp's UTC date, without the extra normalising day.
            return new LicenseStateDTO(LicenseStateEnum.Expired,
                DateTimeOffset.FromUnixTimeSeconds(selectedPackage.SubscriptionEnd).Date);
        }

        public bool Validate(FileLicenseModel selectedPackage)
        {
            return IsOlderThan(LicenseUnixTimeNormalizer.Normalize(selectedPackage.SubscriptionEnd),
                LicenseUnixTimeNormalizer.GetNormalizedCurrentDate());
        }
    }
}
