/*
 * Shared dashboard error values; notFound pairs the NOT_FOUND code with its message.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Dashboards.Errors;

public static class DashboardErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Dashboard not found.");
}
