/*
 * Lists the schema updates in which a given table was changed, newest first, one page at a time.
 * Update ids come from table change rows as a subquery. SchemaUpdates rows whose id is among them
 * are sorted by CreationDate descending, then paged by LimitAndOffset.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries;
public class TableSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, ITableSchemaUpdatesQueryService
{
    public TableSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, OffsetLimitParameters parameters = null, CancellationToken ct = default)
    {
        // This is a deferred query; EF folds it into the IN filter below, so only one round trip
        // runs.
        var schemaUpdateIds = RepositoryContext.TablesChanges.Where(x => x.TableId == id).Select(x => x.UpdateId);
        // Filtering rather than joining lists each update once even with several changes to the
        // table. Ordering precedes paging so offsets apply to a fixed sequence, and the returned
        // entities are tracked.
        return await RepositoryContext.SchemaUpdates.Where(x => schemaUpdateIds.Contains(x.UpdateId))
            .OrderByDescending(x => x.CreationDate)
            .LimitAndOffset(parameters)
            .ToListAsync(ct);
    }
}
