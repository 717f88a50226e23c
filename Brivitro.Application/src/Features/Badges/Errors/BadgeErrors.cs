/*
 * Shared, read-only ApplicationError values for the badge feature, each pairing a stable
 * machine-readable code with a user-facing message.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Badges.Errors;

public static class BadgeErrors
{
    /// <summary>
    /// The code is the generic NOT_FOUND, not a badge-specific one, so callers cannot tell a
    /// missing badge from other missing items by code alone.
    /// </summary>
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Badge not found.");
    public static readonly ApplicationError notYours = new("NOT_BADGE_OWNER", "You cannot edit badge you didn't create.");
    /// <summary>
    /// The length limits here exist only as message text; nothing in this class enforces them.
    /// </summary>
    public static readonly ApplicationError commentTooLong = new("COMMENT_TOO_LONG", "Comment is too long (max 200 chars)");

    public static readonly ApplicationError descriptionTooLong =
        new("DESCRIPTION_TOO_LONG", "Description is too long (max 200 chars)");

    public static readonly ApplicationError titleTooLong = new("TITLE_TOO_LONG", "Title is too long (max 50 chars)");
    public static readonly ApplicationError titleNotUnique = new("TITLE_NOT_UNIQUE", "Title must be unique.");

    /// <summary>
    /// Meant for reorder requests that leave some badges without a position.
    /// </summary>
    public static readonly ApplicationError notAllSorted =
        new("NOT_ALL_SORTED", "All badges must be defined for changing order.");
    /// <summary>
    /// Covers both IDs and Sort values in the order map with a single code.
    /// </summary>
    public static readonly ApplicationError containsNegativeValues = new("NEGATIVE_VALUE", "Map contains negative IDs or Sort values.");
}
