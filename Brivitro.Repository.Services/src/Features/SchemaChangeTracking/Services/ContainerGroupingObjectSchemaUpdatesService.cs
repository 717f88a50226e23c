/*
 * Adds change counters to the schema updates of a container. Each count service is called with the
 * update ids, the container id and an area id array, and their operation rows are merged for the
 * shared Map step.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class ContainerGroupingObjectSchemaUpdatesService : BaseSchemaUpdatesService
{
    /// <summary>
    /// Services are queried in the order they were passed. That order does not change the totals,
    /// because Map counts rows by update id and operation.
    /// </summary>
    private readonly IContainerObjectChangesCountQueryService[] countServices;

    public ContainerGroupingObjectSchemaUpdatesService(params IContainerObjectChangesCountQueryService[] countServices)
    {
        this.countServices = countServices;
    }

    protected async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(IEnumerable<SchemaUpdates> schemaUpdates,
        int containerId, int[] areaIds, CancellationToken ct = default)
    {
        var sctOperations = new List<EntityFrameworkModel.Models.Query.SCTOperation>();

        foreach (var countService in countServices)
        {
            var countsOfConcreteService =
                await countService.GetObjectChangesCounts(schemaUpdates.Select(x => x.UpdateId), containerId, areaIds, ct);
            sctOperations.AddRange(countsOfConcreteService);
        }

        return Map(schemaUpdates, sctOperations);
    }
}
