/*
 * Extends the generic repository for OpenLineageEvents entities with a create method. That method
 * takes the OpenLineageEvent model rather than the entity and returns a
 * CreateOpenLineageEventResponse.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.OpenLineage.Models;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.OpenLineage.Interfaces;

public interface IOpenLineageEventsRepository : IRepository<OpenLineageEvents>
{
    Task<CreateOpenLineageEventResponse> CreateAsync(OpenLineageEvent openLineageEvent, CancellationToken cancellationToken = default);
}
