/*
 * Shared area errors whose code and description are returned as failures by handlers or attached
 * to validation rules.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Areas.Errors;

public static class AreaErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Area not found.");
    public static readonly ApplicationError deleteError = new("DELETE_ERROR", "Error while deleting area.");
}
