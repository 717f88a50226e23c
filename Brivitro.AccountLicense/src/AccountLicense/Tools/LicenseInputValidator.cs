/*
 * Checks licence settings and credentials before they are used, throwing a form-errors exception
 * keyed "license" when a rule fails. ValidateLicenses only requires that some online or offline
 * licence data is present. ValidateOfflineLicense and ValidateOnlineLicense then check the chosen
 * kind in detail. Each method records at most one message.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.SharedExceptions;

namespace Brivitro.AccountLicense.Tools
{
    public static class LicenseInputValidator
    {
        private const string ERROR_KEY = "license";

        public static void ValidateLicenses(LicenseSettingsDTO licenseDto)
        {
            // Any one of credentials, licence name or licence content is enough to pass this
            // check.
            if (licenseDto == null || 
                (licenseDto.LicenseCredentials == null && string.IsNullOrEmpty(licenseDto.LicenseName) && string.IsNullOrEmpty(licenseDto.License)))
            {
                var errors = new BrivitroFormErrorsException();
                errors.Add(ERROR_KEY, $"An online or offline licence must be provided.");
                errors.ThrowIfHasErrors();
            }
        }

        public static void ValidateOfflineLicense(LicenseSettingsDTO licenseDto)
        {
            var errors = new BrivitroFormErrorsException();

            // Both content and name must be non-empty; whitespace-only values still pass.
            if (licenseDto == null ||
                string.IsNullOrEmpty(licenseDto.License) ||
                string.IsNullOrEmpty(licenseDto.LicenseName))
            {
                errors.Add(ERROR_KEY, $"Invalid license data");
            }

            errors.ThrowIfHasErrors();
        }

        public static void ValidateOnlineLicense(LicenseCredentialsDTO licenseCredentialsDto)
        {
            var errors = new BrivitroFormErrorsException();

            // A null AccountId skips the negative check, because a lifted comparison with null is
            // false, and falls through to the next check as 0. For example, AccountId null with
            // token "abc" reports that both must be set, and so does AccountId 0.
            if (licenseCredentialsDto == null) errors.Add(ERROR_KEY, $"Invalid license data");
            else if (licenseCredentialsDto.AccountId < 0)
                errors.Add(ERROR_KEY, $"Account id can not be negative");
            else if ((licenseCredentialsDto.AccountId ?? 0) <= 0 ||
                     string.IsNullOrWhiteSpace(licenseCredentialsDto.SubscriptionToken))
                errors.Add(ERROR_KEY, $"Subscription token and Account Id must be both set");

            errors.ThrowIfHasErrors();
        }
    }
}
