/*
 * Counts tables without a primary key by passing the whole query, Sieve options and TermName
 * included, to the composite repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPKCount;

internal sealed class GetTablesWithoutPKCountQueryHandler : IQueryRequestHandler<GetTablesWithoutPKCountQuery, int>
{
    private IUnitOfWork unitOfWork;

    public GetTablesWithoutPKCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetTablesWithoutPKCountQuery request, CancellationToken cancellationToken)
    {
        // The awaited int is wrapped into Result<int> by an implicit conversion.
        return (await unitOfWork.StewardHubCompositeRepository.GetTablesWithoutPKCount(request, cancellationToken));
    }
}
