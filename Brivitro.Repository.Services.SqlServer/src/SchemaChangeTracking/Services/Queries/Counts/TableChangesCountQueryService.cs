/*
 * Returns the operation and update of each change row for one table, matching objectId directly
 * against TableId and keeping only rows in the given schema updates. One query runs when the
 * result is awaited.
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
public class TableChangesCountQueryService : BaseService, ITableChangesCountQueryService
{
    public TableChangesCountQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
    {
        // Both conditions are combined in one WHERE. A row with a null UpdateId is never returned
        // even when its table matches, and duplicate operations in an update stay separate
        // entries.
        return RepositoryContext.TablesChanges.AsNoTracking()
            .Where(x => schemaUpdates.Contains(x.UpdateId.Value) && x.TableId == objectId)
            .Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId })
            .ToListAsync(ct);
    }
}
