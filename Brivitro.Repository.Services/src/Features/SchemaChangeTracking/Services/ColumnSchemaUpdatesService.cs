/*
 * Returns the paged schema-update history of one column, choosing between the table-column and
 * report-column update services by asking the checker whether the id names a table column. Both
 * branches receive the same id, paging parameters and cancellation token.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ColumnSchemaUpdatesService : IColumnSchemaUpdatesService
{
    private readonly IColumnTableSchemaUpdatesService columnTableSchemaUpdatesService;
    private readonly IColumnReportSchemaUpdatesService columnReportSchemaUpdatesService;
    private readonly ITableColumnCheckerService tableColumnCheckerService;
    
    public ColumnSchemaUpdatesService(IColumnTableSchemaUpdatesService columnTableSchemaUpdatesService, 
        IColumnReportSchemaUpdatesService columnReportSchemaUpdatesService, 
        ITableColumnCheckerService tableColumnCheckerService)
    {
        this.columnTableSchemaUpdatesService = columnTableSchemaUpdatesService;
        this.columnReportSchemaUpdatesService = columnReportSchemaUpdatesService;
        this.tableColumnCheckerService = tableColumnCheckerService;
    }
    
    /// <summary>
    /// The checker is called without the cancellation token and is awaited first. A true result
    /// routes to the table-column service, and every other id goes to the report-column service.
    /// </summary>
    public async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(int objectId, OffsetLimitParameters parameters = null, CancellationToken ct = default) =>
        await tableColumnCheckerService.IsTableColumn(objectId)
            ? await columnTableSchemaUpdatesService.GetSchemaUpdates(objectId, parameters, ct)
            : await columnReportSchemaUpdatesService.GetSchemaUpdates(objectId, parameters, ct);
}
