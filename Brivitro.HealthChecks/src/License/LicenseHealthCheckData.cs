/*
 * Carries the outcome of a license check and flattens it into the data dictionary of a health
 * result.
 */
namespace Brivitro.HealthChecks.Checks.License;

public class LicenseHealthCheckData
{
    public required string Status { get; init; }
    public string? Error { get; init; }

    public Dictionary<string, object> ToDictionary()
    {
        // Keys are lower-cased property names, so the data holds "status" and, only when Error is
        // non-empty, "error".
        var dictionary = new Dictionary<string, object>
        {
            { nameof(Status).ToLower(), Status }
        };

        if (!string.IsNullOrEmpty(Error))
            dictionary.Add(nameof(Error).ToLower(), Error);

        return dictionary;
    }
}
