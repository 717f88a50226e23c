/*
 * Reads the untracked report change rows of one update. When a report id is given, only that
 * report's rows are kept.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class ReportChangesQueryService : BaseService, IReportChangesQueryService
    {
        public ReportChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<ReportsChanges>> GetReportChanges(int updateId, int? processedReportId = null)
        {
            var reportChanges = RepositoryContext.ReportsChanges
                .AsNoTracking()
                .Where(x => x.UpdateId == updateId);

            // Leaving processedReportId at its default null keeps all report changes of the
            // update. Passing 4 keeps only rows with ReportId 4.
            if (processedReportId.HasValue)
            {
                reportChanges = reportChanges
                    .Where(x => x.ReportId == processedReportId);
            }

            // The query executes here, and no cancellation token is passed.
            return reportChanges.ToListAsync();
        }
    }
}
