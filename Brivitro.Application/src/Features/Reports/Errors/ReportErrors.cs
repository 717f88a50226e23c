/*
 * Shared error values for report features: a not-found error and a generic unknown error, each
 * with a code and a message.
 */
namespace Brivitro.Application.Features.Reports.Errors;

using Brivitro.Persistence.Common.Errors;

public static class ReportErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Report not found.");
    public static readonly ApplicationError unknown = new("UNKNOWN", "Unknown.");
}
