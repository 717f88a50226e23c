/*
 * Reads the untracked trigger change rows of one update. An optional caller-supplied expression
 * can narrow them further.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class TriggerChangesQueryService : BaseService, ITriggerChangesQueryService
    {
        public TriggerChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<TriggersChanges>> GetTriggerChanges(
            int id,
            Expression<System.Func<TriggersChanges, bool>> predicate = null)
        {
            var changes = RepositoryContext.TriggersChanges
                .AsNoTracking()
                .Where(x => x.UpdateId == id);

            // A supplied predicate is combined with the update filter as an AND. It must be
            // translatable by the database provider, because it is applied to the IQueryable
            // rather than in memory.
            if (predicate != null)
            {
                changes = changes.Where(predicate);
            }

            // The query runs here with no cancellation token.
            return changes.ToListAsync();
        }
    }
}
