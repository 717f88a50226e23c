/*
 * Defines a NOT_FOUND application error for a column that cannot be found.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Columns.Errors;

public static class ColumnErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Column not found.");
}
