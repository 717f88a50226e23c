/*
 * Loads the column change rows recorded for one update, optionally narrowed by a condition from
 * the caller. The result is an untracked list read asynchronously.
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
	public class ColumnChangesQueryService : BaseService, IColumnChangesQueryService
	{
		public ColumnChangesQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<ColumnsChanges>> GetColumnChanges(int updateId, Expression<Func<ColumnsChanges, bool>> predicate = null)
		{
			var query = RepositoryContext.ColumnsChanges
				.AsNoTracking()
				.Where(x => x.UpdateId == updateId);
			
			// With a null predicate, every column change of the update comes back. Otherwise the
			// condition is added as a second Where, so both filters must hold, and they are
			// translated into one SQL query.
			if(predicate != null)
			{
				query = query.Where(predicate);
			}
			
			return query.ToListAsync();
		}
	}
}
