/*
 * Carries the outcome of an SSL check and flattens it into the data dictionary of a health result.
 */
namespace Brivitro.HealthChecks.Checks.SSL;

public class SslCertificateHealthCheckData
{
    public required string Status { get; init; }
    public string? Error { get; init; }
    public string? CertificateExpirationDate { get; init; }

    public Dictionary<string, object> ToDictionary()
    {
        // Keys keep the case of the property names, and Error and CertificateExpirationDate are
        // added only when non-empty, so a valid result carries Status and
        // CertificateExpirationDate.
        var dictionary = new Dictionary<string, object>
        {
            { nameof(Status), Status },
        };

        if (!string.IsNullOrEmpty(Error))
            dictionary.Add(nameof(Error), Error);

        if (!string.IsNullOrEmpty(CertificateExpirationDate))
            dictionary.Add(nameof(CertificateExpirationDate), CertificateExpirationDate);

        return dictionary;
    }
}
