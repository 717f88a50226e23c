/*
 * Loads the operation and update id of every change recorded against one procedure across a set of
 * schema updates. It reads them without change tracking and returns them as SCTOperation rows for
 * the caller to count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class ProcedureChangesCountQueryService : BaseService, IProcedureChangesCountQueryService, IObjectChangesCountQueryService
    {
        public ProcedureChangesCountQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
        {
            // Only two columns are projected, so no full entity is materialized. The schemaUpdates
            // sequence becomes part of the translated filter.
            var changes = RepositoryContext.ProceduresChanges
                .AsNoTracking()
                .Where(x => schemaUpdates.Contains(x.UpdateId.Value) && x.ProcedureId == objectId)
                .Select(x => new SCTOperation
                {
                    Operation = x.Operation,
                    UpdateId = x.UpdateId
                })
                .ToListAsync(ct);

            // The task is returned without being awaited, so query failures and cancellation
            // surface where the caller awaits it.
            return changes;
        }
    }
}
