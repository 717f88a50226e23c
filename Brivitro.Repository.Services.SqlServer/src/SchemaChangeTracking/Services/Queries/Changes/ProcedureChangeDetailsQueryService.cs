/*
 * Hands back an unexecuted query for the procedure change rows with the given Id. Callers can
 * compose it further before it reaches the database.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes;

public class ProcedureChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<ProceduresChanges>
{
	public ProcedureChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
	{
	}
	public IQueryable<ProceduresChanges> GetChanges(int id)
	{
		return RepositoryContext.ProceduresChanges.Where(x => x.Id == id);
	}
}
