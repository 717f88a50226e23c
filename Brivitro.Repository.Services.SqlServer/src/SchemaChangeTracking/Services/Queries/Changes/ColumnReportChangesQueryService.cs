/*
 * Finds the report change rows of one update whose reports appear in the column change rows of a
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
	public class ColumnReportChangesQueryService : BaseService, IColumnReportChangesQueryService
	{
		public ColumnReportChangesQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<ReportsChanges>> GetReportChanges(int updateId, int processedColumnId)
		{
			// Selects ReportId from every column change row of the column, in any update. This
			// stays an unexecuted query and is embedded as a subquery below, so only the report
			// changes are limited to updateId.
			var tableIds = RepositoryContext.ColumnsChanges.Where(x => x.ColumnId == processedColumnId).Select(x => x.ReportId);

			return RepositoryContext.ReportsChanges.AsNoTracking()
				.Where(x => x.UpdateId == updateId && tableIds.Contains(x.ReportId)).ToListAsync();
		}
	}
}
