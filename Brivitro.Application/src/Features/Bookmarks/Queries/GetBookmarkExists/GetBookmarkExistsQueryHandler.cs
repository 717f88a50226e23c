/*
 * Answers the bookmark-exists query by passing the object type and id straight to the bookmarks
 * repository and wrapping the returned boolean in a response; nothing is written, so no save
 * follows.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;

internal sealed class GetBookmarkExistsQueryHandler : IQueryRequestHandler<GetBookmarkExistsQuery, BookmarkExistsResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetBookmarkExistsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<BookmarkExistsResponse>> Handle(GetBookmarkExistsQuery request, CancellationToken cancellationToken)
    {
        var bookmarkExists = await unitOfWork.BookmarksRepository.ExistAsync(
            request.ObjectType,
            request.ObjectId,
            cancellationToken);

        // Returning the response object relies on an implicit conversion to Result, and this
        // handler itself never returns a failure, so an absent bookmark gives Exists false.
        return new BookmarkExistsResponse
        {
            Exists = bookmarkExists
        };
    }
}
