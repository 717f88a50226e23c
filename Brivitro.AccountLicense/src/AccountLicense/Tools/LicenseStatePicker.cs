/*
 * Classifies one licence by asking LicenseStateFactory for each strategy in turn and taking the
 * first that accepts it. A null licence, or one that no strategy accepts, stays Invalid. The order
 * matters because the day ranges overlap.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.License.Licenses.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Tools;

public static class LicenseStatePicker
{
    public static LicenseStateDTO GetState(FileLicenseModel selectedPackage)
    {
        LicenseStateDTO state = new(LicenseStateEnum.Invalid);

        if (selectedPackage == null)
            return state;

        // A licence whose end day is today passes both the Valid and the Expired checks, so Valid
        // must be tried first. Extended is tried before Expired so the grace period wins over
        // expiry.
        if (LicenseStateFactory.Validate(LicenseStateEnum.Valid, selectedPackage))
        {
            state = LicenseStateFactory.GetLicenseState(LicenseStateEnum.Valid, selectedPackage);
        }
        else if (LicenseStateFactory.Validate(LicenseStateEnum.Extended, selectedPackage))
        {
            state = LicenseStateFactory.GetLicenseState(LicenseStateEnum.Extended, selectedPackage);
        }
        else if (LicenseStateFactory.Validate(LicenseStateEnum.Expired, selectedPackage))
        {
            state = LicenseStateFactory.GetLicenseState(LicenseStateEnum.Expired, selectedPackage);
        }

        return state;
    }
}
