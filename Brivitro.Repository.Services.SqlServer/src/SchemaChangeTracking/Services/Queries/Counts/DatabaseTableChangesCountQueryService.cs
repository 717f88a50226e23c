/*
 * Returns the operation and update of every table change row that belongs to one of the given
 * schema updates, across all tables rather than one. The result is a flat list for the caller to
 * count.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts;
public class DatabaseTableChangesCountQueryService : BaseService, IDatabaseTableChangesCountQueryService
{
    public DatabaseTableChangesCountQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
    {
        // schemaUpdates becomes a SQL IN list, so an empty sequence matches nothing. Rows with a
        // null UpdateId are never included, and entries are not grouped.
        return RepositoryContext.TablesChanges.AsNoTracking()
            .Where(x => schemaUpdates.Contains(x.UpdateId.Value))
            .Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId })
            .ToListAsync(ct);
    }
}
