/*
 * Trigger flavour of the per-object update list. Its change counts come from a trigger table count
 * service, and ObjectSchemaUpdatesService does the loading, counting and mapping.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class TriggerSchemaUpdatesService : ObjectSchemaUpdatesService, ITriggerSchemaUpdatesService
{
    public TriggerSchemaUpdatesService(
        ITriggerSchemaUpdatesQueryService triggerSchemaUpdatesQueryService,
        ITriggerTableChangesCountQueryService triggerTableChangesCountQueryService) : base(triggerSchemaUpdatesQueryService, triggerTableChangesCountQueryService)
    {
    }
}
