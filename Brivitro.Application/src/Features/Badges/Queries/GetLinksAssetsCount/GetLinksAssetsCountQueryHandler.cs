/*
 * Answers the count query by passing the request and its parsed group straight to the badge
 * repository's count method.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssetsCount;

internal sealed class GetLinksAssetsCountQueryHandler : IQueryRequestHandler<GetLinksAssetsCountQuery, int>
{
    private IUnitOfWork _unitOfWork;

    public GetLinksAssetsCountQueryHandler(
        IUnitOfWork unitOfWork)
    {
        this._unitOfWork = unitOfWork;
    }


    /// <summary>
    /// Group parsing matches the assets handler, but this query's validator checks only non-empty,
    /// so an unrecognised group reaches the repository as whatever StringToType returns.
    /// </summary>
    public async Task<Result<int>> Handle(GetLinksAssetsCountQuery request,
        CancellationToken cancellationToken) =>
        await this._unitOfWork.BadgesRepository.GetBadgesAssetsCount(request,
            SharedObjectTypeGroupEnum.StringToType(request.Group), cancellationToken);
}
