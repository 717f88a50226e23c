/*
 * Returns the trigger change rows whose Id matches as a composable query that has not run yet.
 * Because no AsNoTracking is applied, loaded entities are tracked by the context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class TriggerChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<TriggersChanges>
    {
        public TriggerChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<TriggersChanges> GetChanges(int id)
        {
            return RepositoryContext.TriggersChanges.Where(x => x.Id == id);
        }
    }
}
