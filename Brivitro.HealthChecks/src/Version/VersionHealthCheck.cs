/*
 * Compares the highest version row stored in the repository database with the assembly version of
 * this library, and reports healthy only when the two are equal. No rows gives VERSION_NOT_SET,
 * unequal versions give VERSION_MISMATCH with both numbers, and any exception, such as a failed
 * query, gives VERSION_CHECK_FAILED. The work runs synchronously, and each result is wrapped with
 * Task.FromResult.
 */
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using VersionHealthCheckData = Brivitro.HealthChecks.Checks.Version.VersionHealthCheckData;

namespace Brivitro.HealthChecks.Checks.Version;

public class VersionHealthCheck : IHealthCheck
{
    private readonly CustomRepositoryContext _customRepositoryContext;

    public VersionHealthCheck(CustomRepositoryContext customRepositoryDbContext)
    {
        _customRepositoryContext = customRepositoryDbContext;
    }

    public Task<HealthCheckResult> CheckHealthAsync(
        HealthCheckContext context,
        CancellationToken cancellationToken = default)
    {
        try
        {
            if (!TryGetRepositoryVersion(out var repositoryVersion))
            {
                var notSetData = new VersionHealthCheckData
                {
                    Status = VersionErrors.versionNotSet.Code,
                    Error = VersionErrors.versionNotSet.Description
                };

                return Task.FromResult(HealthCheckResult.Unhealthy(VersionErrors.versionNotSet.Description,
                    data: notSetData.ToDictionary()));
            }

            // This is the version of the assembly that holds IBrivitroHealthCheckMarker.
            // System.Version equality compares all four parts, and the repository side always has
            // 0 as its fourth part.
            var apiVersion = typeof(IBrivitroHealthCheckMarker).Assembly.GetName().Version;

            if (!repositoryVersion.Equals(apiVersion))
            {
                var mismatchData = new VersionHealthCheckData
                {
                    Status = VersionErrors.versionMismatch.Code,
                    ApiVersion = apiVersion.ToString(),
                    RepositoryVersion = repositoryVersion.ToString()
                };

                return Task.FromResult(HealthCheckResult.Unhealthy(string.Format(
                        VersionErrors.versionMismatch.Description, apiVersion,
                        repositoryVersion),
                    data: mismatchData.ToDictionary()));
            }

            var compatibleData = new VersionHealthCheckData
            {
                Status = VersionErrors.versionsCompatible.Code,
                Version = repositoryVersion.ToString()
            };

            return Task.FromResult(HealthCheckResult.Healthy(VersionErrors.versionsCompatible.Description,
                data: compatibleData.ToDictionary()));
        }
        catch (Exception ex)
        {
            // This outcome carries only the status in its data; the failure details reach the
            // result through the attached exception.
            var failedData = new VersionHealthCheckData
            {
                Status = VersionErrors.versionCheckFailed.Code
            };

            return Task.FromResult(HealthCheckResult.Unhealthy(VersionErrors.versionCheckFailed.Description,
                exception: ex, data: failedData.ToDictionary()));
        }
    }

    private bool TryGetRepositoryVersion(out System.Version? version)
    {
        // Sorting by Version1, then Update, then Release, all descending, picks the highest
        // version. The parts sort as numbers, not text, so rows 2.4.1 and 2.10.0 give 2.10.0.
        var repositoryVersion = _customRepositoryContext.Version
            .OrderByDescending(x => x.Version1)
            .ThenByDescending(x => x.Update)
            .ThenByDescending(x => x.Release)
            .FirstOrDefault();

        if (repositoryVersion is null)
        {
            version = null;
            return false;
        }

        // A missing Update or Release counts as 0, so a row with Version1 3 and both other parts
        // null becomes 3.0.0.0.
        version = new System.Version(repositoryVersion.Version1, repositoryVersion.Update ?? 0,
            repositoryVersion.Release ?? 0, 0);
        return true;
    }
}
