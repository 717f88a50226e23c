namespace Brivitro.HealthChecks;

/// <summary>
/// Marks the health-checks assembly: VersionHealthCheck compares the repository version with this
/// assembly's version (the version the API is built with).
/// </summary>
public interface IBrivitroHealthCheckMarker
{
}
