/*
 * Finds the table change rows of one update for tables that appear in the column change rows of a
 * given column, and returns them as an untracked list.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
	public class ColumnTableChangesQueryService : BaseService,
		IColumnTableChangesQueryService
	{
		public ColumnTableChangesQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<TablesChanges>> GetTableChanges(int updateId, int processedColumnId)
		{
			// The TableId selection covers this column's changes in every update and is nested
			// into the outer query. Only the table changes are restricted to updateId, and the
			// whole filter runs as one database call.
			var tableIds = RepositoryContext.ColumnsChanges.Where(x => x.ColumnId == processedColumnId).Select(x => x.TableId);

			return RepositoryContext.TablesChanges.AsNoTracking()
				.Where(x => x.UpdateId == updateId && tableIds.Contains(x.TableId)).ToListAsync();
		}

	}
}
