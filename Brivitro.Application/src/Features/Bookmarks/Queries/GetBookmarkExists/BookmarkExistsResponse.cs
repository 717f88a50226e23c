/*
 * Reports whether a bookmark was found for the requested object.
 */
namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;

public class BookmarkExistsResponse
{
    public bool Exists { get; init; }
}
