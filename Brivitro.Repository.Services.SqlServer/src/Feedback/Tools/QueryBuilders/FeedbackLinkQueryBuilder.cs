/*
 * Builds the query that lists feedback links. The shared script has its procedure, table and
 * report type tokens filled from SharedObjectTypeEnum lists. Callers then add their own WHERE
 * clause to the end of that text.
 */
using System.Reflection;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;

public static class FeedbackLinkQueryBuilder
{
    private const string PROCEDURE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}";
    private const string TABLE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}";
    private const string REPORT_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}";
    public static string GetFeedbackLinkQuery(int objectId, string objectType)
    {
        // Doubling each single quote keeps the value inside the quoted literal, so O'X becomes
        // O''X. A null type leaves the literal empty.
        string escapedObjectType = objectType?.Replace("'", "''");
        // The condition follows the script text directly, so the script must end where a WHERE
        // clause is valid.
        return GetBaseFeedbackLinkQuery() + $"WHERE [object_id] = {objectId} AND [object_type] = '{escapedObjectType}'";
    }

    public static string GetBaseFeedbackLinkQuery()
    {
        return SQLFileReader
            .GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Community.FeedbackLinks.sql").Replace(PROCEDURE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable())
            .Replace(TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable())
            .Replace(REPORT_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable());
    }
}
