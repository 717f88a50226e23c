/*
 * Loads the untracked table change rows of one update for every table that appears in any change
 * row of a given trigger. The trigger lookup is a subquery composed into the same database query,
 * not a separate round trip.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class TriggerTableChangesQueryService : BaseService, ITriggerTableChangesQueryService, IChildObjectTableChangesQueryService
    {
        public TriggerTableChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<TablesChanges>> GetTableChanges(int updateId, int processedTriggerId)
        {
            // This subquery is not filtered by updateId. It collects tables from the trigger's
            // change rows in every update, and duplicates do not matter for the Contains test.
            var tableIds = RepositoryContext.TriggersChanges
                .Where(x => x.TriggerId == processedTriggerId)
                .Select(x => x.TableId);

            // If the trigger has no change rows, the subquery is empty and the result is an empty
            // list.
            return RepositoryContext.TablesChanges
                .AsNoTracking()
                .Where(x => x.UpdateId == updateId && tableIds.Contains(x.TableId))
                .ToListAsync();
        }
    }
}
