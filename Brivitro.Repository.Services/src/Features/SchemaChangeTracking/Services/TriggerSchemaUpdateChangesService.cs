/*
 * Gathers the changes for one trigger in one schema update and builds ObjectChangeDTOs through the
 * table change creator. Table-level rows come from a child-object query keyed by the trigger id,
 * and trigger rows are filtered to that trigger. An empty column list is passed.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class TriggerSchemaUpdateChangesService : ITriggerSchemaUpdateChangesService, IObjectChangesService
{
    /// <summary>
    /// Typed as the general child-object interface, yet the constructor only accepts the
    /// trigger-specific one, so GetTableChanges here is keyed by trigger id.
    /// </summary>
    private readonly IChildObjectTableChangesQueryService tableChangesQueryService;
    private readonly ITriggerChangesQueryService triggerChangesQueryService;
    private readonly ITableChangesCreator tableChangesService;

    public TriggerSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        ITriggerTableChangesQueryService tableChangesQueryService,
        ITriggerChangesQueryService triggerChangesQueryService)
    {
        this.tableChangesService = tableChangesService;
        this.tableChangesQueryService = tableChangesQueryService;
        this.triggerChangesQueryService = triggerChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedTriggerId)
    {
        var tableChanges = await tableChangesQueryService.GetTableChanges(updateId, processedTriggerId);
        var triggerChanges = await triggerChangesQueryService.GetTriggerChanges(updateId, x => x.TriggerId == processedTriggerId);

        return tableChangesService.GetChanges(tableChanges, triggerChanges, []);
    }
}
