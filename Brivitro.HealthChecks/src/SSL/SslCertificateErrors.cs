/*
 * Code and description pairs for SslCertificateHealthCheck, held as unnamed tuples, so callers
 * read the code as Item1 and the description as Item2.
 */
namespace Brivitro.HealthChecks.Checks.SSL;

public static class SslCertificateErrors
{
    public static readonly (string, string) certificateValid =
        ("SSL_CERTIFICATE_VALID", "SSL certificate is valid");

    public static readonly (string, string) certificateExpired =
        ("SSL_CERTIFICATE_EXPIRED", "SSL certificate has expired");

    public static readonly (string, string) certificateCheckFailed =
        ("SSL_CERTIFICATE_CHECK_FAILED", "Failed to check SSL certificate");

    public static readonly (string, string) noCertificate =
        ("NO_SSL_CERTIFICATE", "No SSL certificate found");
}
