/*
 * Gathers the changes for one table column in one schema update and builds ObjectChangeDTOs
 * through the table change creator. Table-level rows come from a child-object query keyed by the
 * column id, and column rows are filtered to that column. Triggers are passed as an empty list.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class TableColumnSchemaUpdateChangesService : ITableColumnSchemaUpdateChangesService, IObjectChangesService
{
    /// <summary>
    /// Declared with the general child-object interface, while the constructor asks for the
    /// column-specific one, so this field always holds a column table query keyed by column id.
    /// </summary>
    private readonly IChildObjectTableChangesQueryService tableChangesQueryService;
    private readonly IColumnChangesQueryService columnChangesQueryService;
    private readonly ITableChangesCreator tableChangesService;

    public TableColumnSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        IColumnTableChangesQueryService tableChangesQueryService,
        IColumnChangesQueryService columnChangesQueryService)
    {
        this.tableChangesService = tableChangesService;
        this.tableChangesQueryService = tableChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedColumnId)
    {
        var tableChanges = await tableChangesQueryService.GetTableChanges(updateId, processedColumnId);
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId, x => x.ColumnId == processedColumnId);

        return tableChangesService.GetChanges(tableChanges, [], columnChanges);
    }
}
