/*
 * Lists the changes of one column in one schema update. It first asks whether the column belongs
 * to a table, then delegates to either the table-column or the report-column change service.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ColumnSchemaUpdateChangesService : IColumnSchemaUpdateChangesService
{
    /// <summary>
    /// Both fields are typed as IObjectChangesService; the constructor can assign them only because
    /// the table-column and report-column interfaces convert to it.
    /// </summary>
    private readonly IObjectChangesService reportChangesService;
    private readonly IObjectChangesService tableChangesService;
    private readonly ITableColumnCheckerService tableColumnCheckerService;

    public ColumnSchemaUpdateChangesService(ITableColumnSchemaUpdateChangesService tableChangesService,
        IReportColumnSchemaUpdateChangesService reportChangesService,
        ITableColumnCheckerService tableColumnCheckerService)
    {
        this.reportChangesService = reportChangesService;
        this.tableColumnCheckerService = tableColumnCheckerService;
        this.tableChangesService = tableChangesService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedColumnId)
    {
        // The table-column check is awaited before either change service is called, and exactly
        // one of the two runs. Any id for which the check returns false goes to the report
        // service.
        return await tableColumnCheckerService.IsTableColumn(processedColumnId)
            ? await tableChangesService.GetChanges(updateId, processedColumnId)
            : await reportChangesService.GetChanges(updateId, processedColumnId);
    }
}
