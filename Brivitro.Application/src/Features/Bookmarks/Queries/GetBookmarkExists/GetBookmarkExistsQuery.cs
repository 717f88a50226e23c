/*
 * Asks whether a bookmark exists for an object identified by its type name and numeric id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;

public record GetBookmarkExistsQuery(
    string ObjectType,
    int ObjectId)
    : IQueryRequest<BookmarkExistsResponse>;
