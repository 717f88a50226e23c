/*
 * Accepts a licence as Valid when today falls inside its subscription, with both ends counted in
 * whole days and inclusive. GetState always returns a plain Valid state with no date.
 */
using System;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.License.Licenses.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Tools
{
    public class ValidStateStrategy : BaseStateStrategy, ILicenseStateStrategy
    {
        public LicenseStateDTO GetState(FileLicenseModel selectedPackage)
        {
            return new LicenseStateDTO(LicenseState.LicenseStateEnum.Valid);
        }

        public bool Validate(FileLicenseModel selectedPackage)
        {
            // The start day must be no later than today, and today no later than the end day; a
            // licence ending today still passes.
            return
                IsOlderThan(LicenseUnixTimeNormalizer.Normalize(selectedPackage.SubscriptionStart),
                    LicenseUnixTimeNormalizer.GetNormalizedCurrentDate()) &&
                IsOlderThan(
                    LicenseUnixTimeNormalizer.GetNormalizedCurrentDate(),
                    LicenseUnixTimeNormalizer.Normalize(selectedPackage.SubscriptionEnd));
        }
    }
}
