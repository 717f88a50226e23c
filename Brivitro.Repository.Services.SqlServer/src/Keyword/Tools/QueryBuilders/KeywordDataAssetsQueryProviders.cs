/*
 * Builds SQL text for keyword data-asset lookups by loading an embedded .sql resource from the
 * executing assembly and replacing one placeholder token with a list of object types from
 * SharedObjectTypeEnum. Each public method pairs a resource path with a placeholder and a type
 * list, then delegates to GetSqlQuery.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders
{
    public class KeywordDataAssetsQueryProviders
    {
        /// <summary>
        /// Placeholder tokens are matched literally, braces included. If a resource does not
        /// contain the token, its text comes back unchanged.
        /// </summary>
        private const string TABLE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}";
        private const string REPORT_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}";

        private const string GET_KEYWORDS_COLUMNS_PATH = "Resources.Keywords.DataAssets.GetKeywordColumns.sql";
        private const string GET_KEYWORDS_TABLES_PATH = "Resources.Keywords.DataAssets.GetKeywordTables.sql";
        private const string GET_KEYWORDS_REPORTS_PATH = "Resources.Keywords.DataAssets.GetKeywordReports.sql";
        private const string GET_KEYWORDS_REPORT_FIELDS_PATH = "Resources.Keywords.DataAssets.GetKeywordReportFields.sql";

        public static string GetKeywordColumns()
        {
            return GetSqlQuery(GET_KEYWORDS_COLUMNS_PATH, TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable());
        }

        public static string GetKeywordTables()
        {
            return GetSqlQuery(GET_KEYWORDS_TABLES_PATH, TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable());
        }

        public static string GetKeywordReports()
        {
            return GetSqlQuery(GET_KEYWORDS_REPORTS_PATH, REPORT_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable());
        }

        public static string GetKeywordReportFields()
        {
            return GetSqlQuery(GET_KEYWORDS_REPORT_FIELDS_PATH, TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable());
        }

        /// <summary>
        /// String.Replace swaps every occurrence of the token, and the replacement text goes into
        /// the SQL exactly as given. A null replacement removes the token instead.
        /// </summary>
        private static string GetSqlQuery(string filePath, string parameterName, string replacement)
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), filePath).Replace(parameterName, replacement);
        }
    }
}
