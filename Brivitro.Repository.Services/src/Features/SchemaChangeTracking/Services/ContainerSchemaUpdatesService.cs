/*
 * Lists the schema updates that touched a container, optionally including its nested containers.
 * The constructor hands the table, procedure and report count queries to the base class as an
 * array in that order. GetSchemaUpdates resolves the nested container ids and fetches the
 * requested page of updates. It then passes those updates, with the same ids, to the base class's
 * overload.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class ContainerSchemaUpdatesService : ContainerGroupingObjectSchemaUpdatesService, IAreaSchemaUpdatesService
{
    private readonly IContainerSchemaUpdatesQueryService schemaUpdatesQueryService;
    private readonly IContainerNestedContainersService areaNestedContainersService;

    public ContainerSchemaUpdatesService(
        IContainerSchemaUpdatesQueryService schemaUpdatesQueryService,
        IContainerObjectChangesCountQueryService tableChangesCountQueryService,
        IContainerObjectChangesCountQueryService procedureChangesCountQueryService,
        IContainerObjectChangesCountQueryService reportChangesCountQueryService,
        IContainerNestedContainersService nestedContainersService)
        : base(new[] { tableChangesCountQueryService, procedureChangesCountQueryService, reportChangesCountQueryService })
    {
        this.schemaUpdatesQueryService = schemaUpdatesQueryService;
        this.areaNestedContainersService = nestedContainersService;
    }

    public async Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(
        int containerId,
        bool includeNestedContainers,
        OffsetLimitParameters parameters = default,
        CancellationToken ct = default)
    {
        // When includeNestedContainers is false, the nested-containers service is skipped and an
        // empty id array is used. The cancellation token is forwarded to each awaited call.
        int[] nestedAreaIds = includeNestedContainers
            ? await areaNestedContainersService.GetNestedContainerIds(containerId, ct)
            : Array.Empty<int>();

        var updates = await schemaUpdatesQueryService.GetSchemaUpdatesById(
            containerId, nestedAreaIds, parameters, ct);

        return await GetSchemaUpdates(updates, containerId, nestedAreaIds, ct);
    }
}
