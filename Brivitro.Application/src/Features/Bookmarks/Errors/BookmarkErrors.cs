/*
 * Shared error values for bookmark validation; the two not-found errors share the NOT_FOUND code
 * and differ only by description.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Bookmarks.Errors;

public static class BookmarkErrors
{
    public static readonly ApplicationError bookmarkNotFound = new("NOT_FOUND", "Bookmark not found.");
    public static readonly ApplicationError objectNotFound = new("NOT_FOUND", "Object not found.");
    public static readonly ApplicationError alreadyExists = new("ALREADY_EXISTS", "Bookmark already exists.");
}
