/*
 * Persists one lineage event by copying the incoming model field by field into a new tracked
 * entity. The entity is then saved through the shared context and mapped to the response type with
 * AutoMapper.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.OpenLineage.Models;
using Brivitro.Persistence.Features.OpenLineage.Interfaces;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.OpenLineage;

internal sealed class OpenLineageEventsRepository : Repository<OpenLineageEvents>, IOpenLineageEventsRepository
{
    private readonly CustomRepositoryContext context;
    private readonly IMapper mapper;

    public OpenLineageEventsRepository(CustomRepositoryContext context, IMapper mapper)
        : base(context)
    {
        this.context = context;
        this.mapper = mapper;
    }

    public async Task<CreateOpenLineageEventResponse> CreateAsync(
        OpenLineageEvent openLineageEvent,
        CancellationToken cancellationToken = default)
    {
        // Every property is copied as-is with no checks or defaults, so null strings go to the
        // store unchanged.
        var newOpenLineageEvent =
            new OpenLineageEvents()
            {
                RunId = openLineageEvent.RunId,
                EventType = openLineageEvent.EventType,
                EventTime = openLineageEvent.EventTime,
                JobNamespace = openLineageEvent.JobNamespace,
                JobName = openLineageEvent.JobName,
                EventData = openLineageEvent.EventData
            };

        context.OpenLineageEvents.Add(newOpenLineageEvent);

        // If the save throws, including on cancellation, the exception propagates and the entity
        // stays tracked as Added in this context.
        await context.SaveChangesAsync(cancellationToken);

        // Mapping happens after the save so that any store-generated values EF Core writes back
        // onto the entity appear in the response.
        return mapper.Map<CreateOpenLineageEventResponse>(newOpenLineageEvent!);
    }
}
