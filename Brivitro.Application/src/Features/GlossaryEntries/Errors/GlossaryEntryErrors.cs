/*
 * Holds the code and message pairs returned as failures by the glossary-entry delete handler and
 * its validator.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.GlossaryEntries.Errors;

public static class GlossaryEntryErrors
{
    public static readonly ApplicationError notFound = new(
        "NOT_FOUND",
        "Glossary entry not found."
    );

    public static readonly ApplicationError deleteError = new(
        "DELETE_ERROR",
        "Error while deleting glossary entry."
    );
}
