/*
 * Returns an unexecuted query for the parameter change rows whose Id matches the given value. The
 * caller can compose it further and decides when it is run against the database.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes;

public class ParameterChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<ParametersChanges>
{
	public ParameterChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
	{
	}
	public IQueryable<ParametersChanges> GetChanges(int id)
	{
		return RepositoryContext.ParametersChanges.Where(x => x.Id == id);
	}
}
