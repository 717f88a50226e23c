/*
 * Returns the report change rows whose Id matches as a composable query. Callers can add includes
 * or projections before it runs, and without AsNoTracking the loaded entities are tracked by the
 * context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class ReportChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<ReportsChanges>
    {
        public ReportChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<ReportsChanges> GetChanges(int id)
        {
            return RepositoryContext.ReportsChanges.Where(x => x.Id == id);
        }
    }
}
