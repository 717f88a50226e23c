/*
 * Gathers what changed for one table in one schema update: table-level rows, its triggers and its
 * columns. The table change creator then merges them into ObjectChangeDTOs. The three queries are
 * awaited in sequence.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class TableSchemaUpdateChangesService : ITableSchemaUpdateChangesService, IObjectChangesService
{
    private readonly ITableChangesQueryService tableChangesQueryService;
    private readonly ITriggerChangesQueryService triggerChangesQueryService;
    private readonly IColumnChangesQueryService columnChangesQueryService;
    private readonly ITableChangesCreator tableChangesService;

    public TableSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        ITableChangesQueryService tableChangesQueryService,
        ITriggerChangesQueryService triggerChangesQueryService,
        IColumnChangesQueryService columnChangesQueryService)
    {
        this.tableChangesService = tableChangesService;
        this.tableChangesQueryService = tableChangesQueryService;
        this.triggerChangesQueryService = triggerChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedTableId)
    {
        var tableChanges = await tableChangesQueryService.GetTableChanges(updateId, processedTableId);
        // Trigger and column queries span the whole update, so both predicates keep only rows
        // whose TableId is the table being viewed. Dropping them would mix in other tables'
        // triggers and columns.
        var triggerChanges = await triggerChangesQueryService.GetTriggerChanges(updateId, x => x.TableId == processedTableId);
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId, x => x.TableId == processedTableId);

        // Unlike the column and trigger variants, all three lists can be non-empty here.
        return tableChangesService.GetChanges(tableChanges, triggerChanges, columnChanges);
    }
}
