/*
 * Errors for a term suggestion that is missing, or that links to no columns.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.StewardHub.Errors;

public static class TermSuggestionsErrors
{
    public static readonly ApplicationError notFound = new ("TERM_SUGGESTION_NOT_FOUND", "Term suggestion not found");
    public static readonly ApplicationError notAnyColumnLinks = new ("TERM_SUGGESTION_NOT_ANY_COLUMN_LINKS", "Not link any columns");
}
