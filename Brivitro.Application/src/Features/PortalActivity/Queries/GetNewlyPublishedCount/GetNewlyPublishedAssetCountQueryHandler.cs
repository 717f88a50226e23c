/*
 * Returns how many newly published assets match the request, passing its Sieve fields unchanged to
 * the workflow history statuses repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublishedCount;

internal sealed class GetNewlyPublishedAssetCountQueryHandler : IQueryRequestHandler<GetNewlyPublishedAssetCountQuery, int>
{
    private readonly IUnitOfWork unitOfWork;
    
    public GetNewlyPublishedAssetCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<int>> Handle(GetNewlyPublishedAssetCountQuery request, CancellationToken cancellationToken)
    {
        // The awaited int becomes a Result<int> through an implicit conversion on return.
        return await unitOfWork.WorkflowHistoryStatusesRepository.GetNewlyPublishedAssetCount(request, cancellationToken);
    }
}
