/*
 * Gathers the changes for one report column in one schema update and turns them into
 * ObjectChangeDTOs through the report change creator. Report-level rows come from a query keyed by
 * the column id, and column rows are filtered to that column. An empty parameter list is passed,
 * so the result holds no parameter changes.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ReportColumnSchemaUpdateChangesService : IReportColumnSchemaUpdateChangesService, IObjectChangesService
{
    private readonly IReportChangesCreator reportChangesService;
    private readonly IColumnReportChangesQueryService reportChangesQueryService;
    private readonly IColumnChangesQueryService columnChangesQueryService;

    public ReportColumnSchemaUpdateChangesService(
        IReportChangesCreator reportChangesService,
        IColumnReportChangesQueryService reportChangesQueryService,
        IColumnChangesQueryService columnChangesQueryService)
    {
        this.reportChangesService = reportChangesService;
        this.reportChangesQueryService = reportChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedColumnId)
    {
        var tableChanges = await reportChangesQueryService.GetReportChanges(updateId, processedColumnId);
        // Filtering on ColumnId rather than ReportId keeps other columns of the same report out of
        // the result.
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId, x => x.ColumnId == processedColumnId);

        return reportChangesService.GetChanges(tableChanges, [], columnChanges);
    }
}
