/*
 * Code and description pairs for VersionHealthCheck. The versionMismatch description is a format
 * string whose {0} takes the API version and {1} the repository version; the check fills them with
 * string.Format.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.HealthChecks.Checks.Version;

public static class VersionErrors
{
    public static readonly ApplicationError versionNotSet =
        new("VERSION_NOT_SET", "Repository version is not set");

    public static readonly ApplicationError versionMismatch =
        new("VERSION_MISMATCH", "Version mismatch. API version: {0}, Repository version: {1}");

    public static readonly ApplicationError versionCheckFailed =
        new("VERSION_CHECK_FAILED", "Failed to check versions compatibility");

    public static readonly ApplicationError versionsCompatible =
        new("VERSIONS_COMPATIBLE", "Repository and API versions are compatible");
}
