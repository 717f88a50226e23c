/*
 * Loads the parameter change rows whose UpdateId equals the id argument, optionally narrowed by a
 * caller's condition. The result is an untracked list read asynchronously.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
	public class ParameterChangesQueryService : BaseService, IParameterChangesQueryService
	{
		public ParameterChangesQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<ParametersChanges>> GetParameterChanges(int id,
			Expression<Func<ParametersChanges, bool>> predicate = null)
		{
			var query = RepositoryContext.ParametersChanges
				.AsNoTracking()
				.Where(x => x.UpdateId == id);
			
			// Without a predicate, all parameter changes of that update are returned. A supplied
			// predicate is combined with the update filter by AND, and both run in SQL together.
			if(predicate != null)
			{
				query = query.Where(predicate);
			}
			
			return query.ToListAsync();
		}
	}
}
