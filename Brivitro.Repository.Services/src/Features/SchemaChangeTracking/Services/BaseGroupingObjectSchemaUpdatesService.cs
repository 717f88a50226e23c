/*
 * Turns the schema updates of one object into DTOs with added, deleted and updated counters. Every
 * supplied count service is asked for per-update operation rows, and the rows are merged before
 * the shared Map step.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class BaseGroupingObjectSchemaUpdatesService : BaseSchemaUpdatesService
{
    private readonly IObjectChangesCountQueryService[] countServices;

    public BaseGroupingObjectSchemaUpdatesService(params IObjectChangesCountQueryService[] countServices)
    {
        this.countServices = countServices;
    }

    /// <summary>
    /// Update ids are read from schemaUpdates once per count service, and Map reads the sequence
    /// again, so a lazily built sequence is evaluated several times. With no count services, every
    /// counter is zero.
    /// </summary>
    protected async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(int objectId,
        IEnumerable<SchemaUpdates> schemaUpdates,
        CancellationToken ct = default)
    {
        var sctOperations = new List<EntityFrameworkModel.Models.Query.SCTOperation>();

        foreach (var countService in countServices)
        {
            var countsOfConcreteService =
                await countService.GetObjectChangesCounts(schemaUpdates.Select(x => x.UpdateId), objectId,
                    ct);
            sctOperations.AddRange(countsOfConcreteService);
        }

        return Map(schemaUpdates, sctOperations);
    }
}
