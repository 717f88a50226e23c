/*
 * Counts recent activity for GetRecentlyViewedCountQuery by delegating to the portal activity
 * repository; the handler holds only the unit of work.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewedCount;

internal sealed class GetRecentlyViewedCountQueryHandler : IQueryRequestHandler<GetRecentlyViewedCountQuery, int>
{
    private readonly IUnitOfWork unitOfWork;
    
    public GetRecentlyViewedCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<int>> Handle(GetRecentlyViewedCountQuery request, CancellationToken cancellationToken)
    {
        // Returning the awaited int from this method depends on an implicit conversion to
        // Result<int>.
        return await unitOfWork.PortalActivityRepository.GetRecentActivityCount(request, cancellationToken);
    }
}
