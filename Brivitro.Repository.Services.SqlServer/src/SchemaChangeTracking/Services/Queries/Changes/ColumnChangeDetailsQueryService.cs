/*
 * Builds a filter over the column change rows for those whose Id equals the given value. The query
 * is returned without being run, so the caller decides when it reaches the database and can add
 * more to it first.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes;

public class ColumnChangeDetailsQueryService : BaseService, IChangeDetailsQueryService<ColumnsChanges>
{
	public ColumnChangeDetailsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
	{
	}
	public IQueryable<ColumnsChanges> GetChanges(int id)
	{
		return RepositoryContext.ColumnsChanges.Where(x => x.Id == id);
	}
}
