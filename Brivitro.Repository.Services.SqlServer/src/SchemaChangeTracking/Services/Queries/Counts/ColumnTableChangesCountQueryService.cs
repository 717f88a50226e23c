/*
 * Finds the tables recorded against a column in column change rows. It then returns the operation
 * and update of each change to those tables that falls in the requested schema updates. The table
 * id lookup stays a deferred query, so the whole lookup runs as one statement.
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
public class ColumnTableChangesCountQueryService : BaseService, IColumnTableChangesCountQueryService
{
    public ColumnTableChangesCountQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
    {
        var tableIds = RepositoryContext.ColumnsChanges.Where(x => x.ColumnId == objectId).Select(x => x.TableId);
        // Rows with a null UpdateId never match the IN list, and an empty schemaUpdates yields an
        // empty list. Each matching row gives its own entry with no grouping.
        return RepositoryContext.TablesChanges.Where(x => schemaUpdates.Contains(x.UpdateId.Value) && tableIds.Contains(x.TableId))
            .Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId })
            .ToListAsync(ct);
    }
}
