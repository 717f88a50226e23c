/*
 * Counts bookmarked assets. The query derives from SieveModel, so its filter, sort and paging
 * fields travel with it to the repository, which does the counting; the handler adds nothing of
 * its own.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Sieve.Attributes;
using Sieve.Models;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssetCount;

public sealed class GetBookmarkAssetCountQuery : SieveModel, IQueryRequest<int>
{
}

internal sealed class GetBookmarkAssetCountQueryHandler : IQueryRequestHandler<GetBookmarkAssetCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetBookmarkAssetCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }
    
    public async Task<Result<int>> Handle(GetBookmarkAssetCountQuery request, CancellationToken cancellationToken)
    {
        // The whole query object is passed on, so any Sieve filters set by the caller shape the
        // count.
        return await _unitOfWork.BookmarksRepository.GetBookmarkAssetCount(request, cancellationToken: cancellationToken);
    }
}
