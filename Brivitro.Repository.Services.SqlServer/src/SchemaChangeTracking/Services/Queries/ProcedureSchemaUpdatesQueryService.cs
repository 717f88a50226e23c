/*
 * Lists the schema updates in which a given procedure was changed, newest first, one page at a
 * time. Update ids come from procedure change rows as a subquery. SchemaUpdates rows whose id is
 * among them are sorted by CreationDate descending, then paged by LimitAndOffset with the caller's
 * parameters.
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
public class ProcedureSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, IProcedureSchemaUpdatesQueryService
{
    public ProcedureSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, OffsetLimitParameters parameters = null, CancellationToken ct = default)
    {
        // This is a deferred query; EF folds it into the IN filter below, so only one round trip
        // runs.
        var schemaUpdateIds = RepositoryContext.ProceduresChanges.Where(x => x.ProcedureId == id).Select(x => x.UpdateId);
        // Filtering SchemaUpdates rather than joining means an update with several changes to the
        // procedure appears once. Ordering comes before paging so that offsets are applied to a
        // fixed sequence, and the returned entities are tracked by the context.
        return await RepositoryContext.SchemaUpdates.Where(x => schemaUpdateIds.Contains(x.UpdateId))
            .OrderByDescending(x => x.CreationDate)
            .LimitAndOffset(parameters)
            .ToListAsync(ct);
    }
}
