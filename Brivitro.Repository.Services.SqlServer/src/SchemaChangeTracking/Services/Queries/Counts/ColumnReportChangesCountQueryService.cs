/*
 * Loads the operation and update of report change rows for every report linked to a given column,
 * limited to the chosen schema updates. The column-to-report link is built as an unexecuted query
 * and composed into the main query, so one SQL statement runs when ToListAsync is awaited.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts;
public class ColumnReportChangesCountQueryService : BaseService, IColumnReportChangesCountQueryService
{
    public ColumnReportChangesCountQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
    {
        // This is not executed here; EF embeds it as a subquery inside the IN filter below, and a
        // column with no change rows makes that subquery empty, so nothing is returned.
        var reportIds = RepositoryContext.ColumnsChanges.Where(x => x.ColumnId == objectId).Select(x => x.ReportId);
        return RepositoryContext.ReportsChanges.AsNoTracking()
            .Where(x => schemaUpdates.Contains(x.UpdateId.Value) && reportIds.Contains(x.ReportId))
            .Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId })
            .ToListAsync(ct);
    }
}
