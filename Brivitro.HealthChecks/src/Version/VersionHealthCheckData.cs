/*
 * Carries the outcome of a version check and flattens its set properties into the data dictionary
 * of a health result.
 */
namespace Brivitro.HealthChecks.Checks.Version;

public record VersionHealthCheckData
{
    public required string Status { get; init; }
    public string? Version { get; init; }
    public string? ApiVersion { get; init; }
    public string? RepositoryVersion { get; init; }
    public string? Error { get; init; }

    public Dictionary<string, object> ToDictionary()
    {
        // Keys are the whole property names lower-cased, so ApiVersion becomes "apiversion" and
        // RepositoryVersion becomes "repositoryversion". Each optional entry appears only when
        // non-null, so a mismatch result holds status, apiversion and repositoryversion.
        var dictionary = new Dictionary<string, object>
        {
            { nameof(Status).ToLower(), Status }
        };

        if (Version is not null)
            dictionary.Add(nameof(Version).ToLower(), Version);

        if (ApiVersion is not null)
            dictionary.Add(nameof(ApiVersion).ToLower(), ApiVersion);

        if (RepositoryVersion is not null)
            dictionary.Add(nameof(RepositoryVersion).ToLower(), RepositoryVersion);

        if (Error is not null)
            dictionary.Add(nameof(Error).ToLower(), Error);

        return dictionary;
    }
}
