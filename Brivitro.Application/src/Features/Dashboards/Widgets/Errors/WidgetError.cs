/*
 * Defines the application errors for widget queries: one that lists the missing query parameters
 * in its message, and two fixed SQL_EXCEPTION errors for blocked words and for queries that refer
 * to another database.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Dashboards.Widgets.Errors;

public static class WidgetError
{
    public static ApplicationError MissingParameters(string missingParameters) => new("MISSING_PARAMETERS", $"Missing parameters in query: {missingParameters}");
    public static readonly ApplicationError invalidDataSetSource = new("SQL_EXCEPTION", "Your query contains blocked words. Try putting column names in brackets.");
    public static readonly ApplicationError crossDatabaseQuery = new("SQL_EXCEPTION", "Your query was blocked as it refers to different database.");
}
