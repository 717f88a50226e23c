/*
 * Code and description pairs for SmtpHealthCheck. Unlike the license codes, these codes are
 * lower-case, and each becomes the Status entry of the result data.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.HealthChecks.Checks.SMTP;

public static class SmtpErrors
{
    public static readonly ApplicationError smtpValid =
        new("smtp_valid", "SMTP server connection is valid");

    public static readonly ApplicationError smtpNotConfigured =
        new("smtp_not_configured", "SMTP server is not configured");

    public static readonly ApplicationError smtpConnectionFailed =
        new("smtp_connection_failed", "Failed to connect to SMTP server");
}
