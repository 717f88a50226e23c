/*
 * Lists the schema updates in which a given report was changed, newest first, one page at a time.
 * Update ids come from report change rows as a subquery. SchemaUpdates rows whose id is among them
 * are sorted by CreationDate descending, then paged by LimitAndOffset.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries;
public class ReportSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, IReportSchemaUpdatesQueryService
{
    public ReportSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, OffsetLimitParameters parameters = null, CancellationToken ct = default)
    {
        // This is a deferred query; EF folds it into the IN filter below, so the lookup and the
        // listing run as one statement.
        var schemaUpdateIds = RepositoryContext.ReportsChanges.Where(x => x.ReportId == id).Select(x => x.UpdateId);
        // AsNoTracking means the returned entities are not tracked, so edits to them are not saved
        // through this context. Filtering rather than joining lists each update once even when it
        // holds several changes to the report.
        return await RepositoryContext.SchemaUpdates.AsNoTracking()
            .Where(x => schemaUpdateIds.Contains(x.UpdateId))
            .OrderByDescending(x => x.CreationDate)
            .LimitAndOffset(parameters)
            .ToListAsync(ct);
    }
}
