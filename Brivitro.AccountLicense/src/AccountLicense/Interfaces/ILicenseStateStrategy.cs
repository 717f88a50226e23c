/*
 * Strategy contract that validates a selected FileLicenseModel package and derives its
 * LicenseStateDTO.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Interfaces
{
    public interface ILicenseStateStrategy
    {
        bool Validate(FileLicenseModel selectedPackage);

        LicenseStateDTO GetState(FileLicenseModel selectedPackage);
    }
}
