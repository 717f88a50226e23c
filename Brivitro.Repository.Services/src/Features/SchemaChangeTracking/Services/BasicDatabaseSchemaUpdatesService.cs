/*
 * Loads the schema updates of a database object, optionally only those with changes and paged by
 * offset and limit. It then hands them to the inherited grouping step, which adds per-update
 * change counts from the count services given to the constructor.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class BasicDatabaseSchemaUpdatesService : BaseGroupingObjectSchemaUpdatesService, IBasicDatabaseSchemaUpdatesService
{
    private readonly IDatabaseSchemaUpdatesQueryService schemaUpdatesQueryService;

    public BasicDatabaseSchemaUpdatesService(IDatabaseSchemaUpdatesQueryService schemaUpdatesQueryService,
        params IObjectChangesCountQueryService[] countQueryServices) : base(countQueryServices)
    {
        this.schemaUpdatesQueryService = schemaUpdatesQueryService;
    }
   
    public async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(int objectId, bool withChangesOnly,
        OffsetLimitParameters parameters = null,
        CancellationToken ct = default)
    {
        var schemaUpdates =
            await schemaUpdatesQueryService.GetSchemaUpdatesById(objectId, withChangesOnly, parameters, ct);
        // This call binds to the protected base overload because its second argument is the loaded
        // update list rather than a bool.
        return await GetSchemaUpdates(objectId, schemaUpdates, ct);
    }
}
