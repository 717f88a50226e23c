/*
 * Returns how many frequently visited assets match the request's Sieve fields, delegating entirely
 * to the portal activity repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisitedCount;

internal sealed class GetFrequentlyVisitedQueryHandler : IQueryRequestHandler<GetFrequentlyVisitedAssetCountQuery, int>
{
    private readonly IUnitOfWork unitOfWork;
    
    public GetFrequentlyVisitedQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<int>> Handle(GetFrequentlyVisitedAssetCountQuery request, CancellationToken cancellationToken)
    {
        // Returning the awaited int here relies on an implicit conversion to Result<int>.
        return await unitOfWork.PortalActivityRepository.GetFrequentlyVisitedCount(request, cancellationToken);
    }
}
