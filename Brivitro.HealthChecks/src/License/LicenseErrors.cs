/*
 * Code and description pairs that LicenseHealthCheck puts into its results: the code becomes the
 * status entry of the data, and the description becomes the result text.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.HealthChecks.Checks.License;

public static class LicenseErrors
{
    public static readonly ApplicationError noLicense =
        new("NO_LICENSE", "No license found in the repository");

    public static readonly ApplicationError licenseCheckFailed =
        new("LICENSE_CHECK_FAILED", "Failed to check license status");

    public static readonly ApplicationError licenseValid =
        new("LICENSE_VALID", "Valid license found in the repository");
}
