/*
 * Reports database health by first asking the context whether it can connect, then reading the
 * stable flag of the newest version row. Each outcome maps to an entry of DatabaseErrors, whose
 * code and text are packed into the result's data dictionary through DatabaseHealthCheckData.
 * Connection is checked first, so an unreachable database reports the connection code, not the
 * unstable one.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Version = Brivitro.Repository.EntityFrameworkModel.Models.Version;

namespace Brivitro.HealthChecks.Checks.Database;

public class DatabaseConnectionCheck: IHealthCheck
{
    private readonly CustomRepositoryContext _customRepositoryDbContext;

    public DatabaseConnectionCheck(CustomRepositoryContext customRepositoryDbContext)
    {
        _customRepositoryDbContext = customRepositoryDbContext;
    }
    
    public async Task<HealthCheckResult> CheckHealthAsync(
        HealthCheckContext context, 
        CancellationToken cancellationToken = new CancellationToken())
    {
        try
        {
            // When this returns false, the check ends here with the connection-failed code and no
            // exception attached.
            bool canConnect = await _customRepositoryDbContext.Database.CanConnectAsync(cancellationToken);
            if (!canConnect)
            {
                DatabaseHealthCheckData data = new DatabaseHealthCheckData
                {
                    Status = DatabaseErrors.connectionFailed.Code,
                    Error = DatabaseErrors.connectionFailed.Description
                };
                
                return HealthCheckResult.Unhealthy(DatabaseErrors.connectionFailed.Description,
                    null, data.ToDictionary());
            }

            bool isDatabaseStable = await IsDatabaseStable(cancellationToken);
            if (!isDatabaseStable)
            {
                DatabaseHealthCheckData data = new DatabaseHealthCheckData
                {
                    Status = DatabaseErrors.repositoryUnstable.Code,
                    Error = DatabaseErrors.repositoryUnstable.Description
                };

                return HealthCheckResult.Unhealthy(DatabaseErrors.repositoryUnstable.Description,
                    null, data.ToDictionary());
            }

            // The success data has no Error, so its dictionary carries only the status key.
            DatabaseHealthCheckData successData = new DatabaseHealthCheckData
            {
                Status = DatabaseErrors.healthy.Code,
            };
            
            return HealthCheckResult.Healthy(DatabaseErrors.healthy.Description, successData.ToDictionary());
        }
        catch (Exception e)
        {
            // Any exception from either query, cancellation included, lands here: its message
            // becomes the Error entry and the exception is attached to the result.
            DatabaseHealthCheckData data = new DatabaseHealthCheckData
            {
                Status = DatabaseErrors.checkFailed.Code,
                Error = e.Message
            };
            
            return HealthCheckResult.Unhealthy(DatabaseErrors.checkFailed.Description, e, data.ToDictionary());
        }
    }
    
    private async Task<bool> IsDatabaseStable(CancellationToken cancellationToken)
    {
        // Takes the newest row by Version1, then Update, then Release: of rows (2,1,0) and
        // (2,0,5), (2,1,0) wins because Update is compared before Release.
        var result = await _customRepositoryDbContext.Version
            .OrderByDescending(v => v.Version1)
            .ThenByDescending(v => v.Update)
            .ThenByDescending(v => v.Release)
            .Select(v => v.Stable)
            .FirstOrDefaultAsync(cancellationToken);

        // An empty table yields the default value, which is not true, so a database without
        // version rows counts as unstable.
        return result is true;
    }
}
