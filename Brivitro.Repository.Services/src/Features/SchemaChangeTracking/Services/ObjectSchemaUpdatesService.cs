/*
 * Builds, for one database object, the list of schema updates that touched it, each with counts of
 * added, deleted and updated changes. Subclasses only pick which update query and count query to
 * pass in. GetSchemaUpdates loads the updates (optionally paged), asks the count service for
 * change rows of exactly those update ids, and joins the two in memory.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Parameters;
using System.Linq;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class ObjectSchemaUpdatesService : IObjectSchemaUpdatesService
{
    private readonly IObjectSchemaUpdatesQueryService schemaUpdatesQueryService;
    private readonly IObjectChangesCountQueryService objectChangesCountQueryService;

    public ObjectSchemaUpdatesService(
        IObjectSchemaUpdatesQueryService schemaUpdatesQueryService,
        IObjectChangesCountQueryService objectChangesCountQueryService)
    {
        this.schemaUpdatesQueryService = schemaUpdatesQueryService;
        this.objectChangesCountQueryService = objectChangesCountQueryService;
    }

    public async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(int objectId, OffsetLimitParameters parameters = null, CancellationToken ct = default)
    {
        var schemaUpdates = await schemaUpdatesQueryService.GetSchemaUpdatesById(objectId, parameters, ct);

        var objectChanges = await objectChangesCountQueryService.GetObjectChangesCounts(schemaUpdates.Select(x => x.UpdateId), objectId, ct);
        // Each row counted below is one change with an UpdateId and an Operation. For an update
        // with rows ADDED, ADDED and UPDATED, the counters become (2, 0, 1). Operation matching is
        // exact and case-sensitive, and any other value is counted nowhere.
        var tableChangesCount = objectChanges;
        // The Select is deferred, so the DTOs and their counts are built each time the caller
        // enumerates the result.
        return schemaUpdates.Select(x => new SchemaUpdateDTO
        {
            Id = x.UpdateId,
            DateTime = x.Datetime,
            Description = x.Description,
            Counters = new SchemaUpdateCountersDTO(
                tableChangesCount.Count(y => y.UpdateId == x.UpdateId && y.Operation.Equals("ADDED")),
                tableChangesCount.Count(y => y.UpdateId == x.UpdateId && y.Operation.Equals("DELETED")),
                tableChangesCount.Count(y => y.UpdateId == x.UpdateId && y.Operation.Equals("UPDATED"))),
        });
    }
}
