/*
 * Counts assets not linked to a domain of the requested type by forwarding the Sieve options and
 * domain type to the composite repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;

internal sealed class GetUnlinkedObjectsToDomainCountQueryHandler
    : IQueryRequestHandler<GetUnlinkedObjectsToDomainCountQuery, int>
{
    private IUnitOfWork unitOfWork;

    public GetUnlinkedObjectsToDomainCountQueryHandler(
        IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(
        GetUnlinkedObjectsToDomainCountQuery request,
        CancellationToken cancellationToken
    )
    {
        // Takes the same arguments as the listing handler's repository call, so the count matches
        // the listing's filters.
        return await unitOfWork.StewardHubCompositeRepository.GetUnlinkedObjectsToDomainCount(
            request.SieveModel,
            request.DomainType,
            cancellationToken);
    }
}
