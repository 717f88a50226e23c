/*
 * Dispatches state checks and state construction to the strategy matching a LicenseStateEnum
 * value. Each call creates a fresh strategy, so LicenseStatePicker may create up to four per
 * licence; the strategies hold no state of their own. Valid, Extended and Expired are the only
 * states with a strategy.
 */
using System;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.License.Licenses.Tools.LicenseState
{
    public static class LicenseStateFactory
    {
        public static bool Validate(LicenseStateEnum licenseState, FileLicenseModel selectedPackage)
        {
            return GetStrategy(licenseState).Validate(selectedPackage);
        }

        public static LicenseStateDTO GetLicenseState(LicenseStateEnum licenseState,
            FileLicenseModel selectedPackage)
        {
            return GetStrategy(licenseState).GetState(selectedPackage);
        }

        private static ILicenseStateStrategy GetStrategy(LicenseStateEnum licenseStateEnum)
        {
            // Any other value, such as Invalid, throws ArgumentOutOfRangeException, so callers
            // must not ask for it.
            return licenseStateEnum switch
            {
                LicenseStateEnum.Valid => new ValidStateStrategy(),
                LicenseStateEnum.Extended => new ExtendedStateStrategy(),
                LicenseStateEnum.Expired => new ExpiredStateStrategy(),
                _ => throw new ArgumentOutOfRangeException(nameof(licenseStateEnum), licenseStateEnum, null)
            };
        }
    }
}
