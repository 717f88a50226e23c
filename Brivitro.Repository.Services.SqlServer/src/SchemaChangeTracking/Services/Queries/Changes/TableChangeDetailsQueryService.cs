/*
 * Returns the table change rows whose Id matches as a composable query. Without AsNoTracking,
 * entities it loads are tracked by the context, and the caller can still add includes or
 * projections.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class TableChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<TablesChanges>
    {
        public TableChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<TablesChanges> GetChanges(int id)
        {
            return RepositoryContext.TablesChanges.Where(x => x.Id == id);
        }
    }
}
