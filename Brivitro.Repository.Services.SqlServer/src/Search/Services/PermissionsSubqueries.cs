/*
 * Builds permission conditions for each object kind as SQL text to append to a WHERE clause,
 * driven by the same search filters. The constructor adds a ScriptsView condition to procedures
 * and tables when SearchIn contains "definition". It then adds a SourceConnectionView condition to
 * seven kinds when hosts or platforms are filtered, so tables and procedures can receive both,
 * ANDed. Term, Domain and Area permissions are never set here and stay empty.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Search;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.Services
{
    internal class PermissionsSubqueries
    {
        public string ColumnPermissions { get; private set; } = string.Empty;

        public string TablePermissions { get; private set; } = string.Empty;

        public string DatabasePermissions { get; private set; } = string.Empty;

        public string LookupPermissions { get; private set; } = string.Empty;

        public string ProcedurePermissions { get; private set; } = string.Empty;

        public string ReportPermissions { get; private set; } = string.Empty;

        public string ReportColumnPermissions { get; private set; } = string.Empty;

        public string TermPermissions { get; private set; } = string.Empty;

        public string DomainPermissions { get; private set; } = string.Empty;

        public string AreaPermissions { get; private set; } = string.Empty;

        /// <summary>
        /// Both steps append, so their order only sets the order of conditions within
        /// TablePermissions and ProcedurePermissions.
        /// </summary>
        public PermissionsSubqueries(SearchFilters searchFilters)
        {
            AppendScriptsViewPermissions(searchFilters);
            AppendSourceConnectionViewPermissions(searchFilters);
        }

        private void AppendScriptsViewPermissions(SearchFilters searchFilters)
        {
            // Searching in script definitions requires ScriptsView on procedures and tables; a
            // null SearchIn adds nothing.
            if (searchFilters.SearchIn != null && searchFilters.SearchIn.Contains("definition"))
            {
                AppendProcedurePermissions(RoleActionType.RoleAction.ScriptsView);
                AppendTablePermissions(RoleActionType.RoleAction.ScriptsView);
            }
        }

        private void AppendSourceConnectionViewPermissions(SearchFilters searchFilters)
        {
            // if querying by hosts or platforms then these object permissions should be checked also
            if ((searchFilters.Hosts != null && searchFilters.Hosts.Any()) || (searchFilters.Platforms != null && searchFilters.Platforms.Any()))
            {
                AppendColumnPermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendTablePermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendDatabasePermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendLookupPermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendProcedurePermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendReportPermissions(RoleActionType.RoleAction.SourceConnectionView);
                AppendReportColumnPermissions(RoleActionType.RoleAction.SourceConnectionView);
            }
        }

        private void AppendColumnPermissions(RoleActionType.RoleAction roleAction)
        {
            ColumnPermissions += GetObjectPermissionsFilter(roleAction, "permissions_columns_full_v", "column_id");
        }
        
        private void AppendTablePermissions(RoleActionType.RoleAction roleAction)
        {
            TablePermissions += GetObjectPermissionsFilter(roleAction, "permissions_tables_full_v", "table_id");
        }

        private void AppendDatabasePermissions(RoleActionType.RoleAction roleAction)
        {
            DatabasePermissions += GetObjectPermissionsFilter(roleAction, "permissions_databases_full_v", "database_id");
        }

        private void AppendLookupPermissions(RoleActionType.RoleAction roleAction)
        {
            LookupPermissions += GetObjectPermissionsFilter(roleAction, "permissions_lookups_full_v", "lookup_id");
        }

        private void AppendProcedurePermissions(RoleActionType.RoleAction roleAction)
        {
            ProcedurePermissions += GetObjectPermissionsFilter(roleAction, "permissions_procedures_full_v", "procedure_id");
        }

        private void AppendReportPermissions(RoleActionType.RoleAction roleAction)
        {
            ReportPermissions += GetObjectPermissionsFilter(roleAction, "permissions_reports_full_v", "report_id");
        }

        private void AppendReportColumnPermissions(RoleActionType.RoleAction roleAction)
        {
            // Report columns use their own view but the same column_id key as table columns.
            ReportColumnPermissions += GetObjectPermissionsFilter(roleAction, "permissions_report_columns_full_v", "column_id");
        }

        private static string GetObjectPermissionsFilter(RoleActionType.RoleAction roleAction, string objectPermissionsView, string idColumn)
        {
            return $" AND (\r\n" +
                "                EXISTS (\r\n" +
                "                    SELECT [pfull].[user_id] \r\n" +
                "                    FROM [cache_permissions_repository_full] [pfull] \r\n" +
                $"                    WHERE [pfull].[user_id] = @user_id AND [pfull].[{RoleActionType.TypeToString(roleAction)}] = 1\r\n" +
                "                )\r\n" +
                "                OR\r\n" +
                $"                [asset].[{idColumn}] IN (\r\n" +
                "                    SELECT [pobj].[object_id]\r\n" +
                $"                    FROM [{objectPermissionsView}] [pobj]\r\n" +
                $"                    WHERE [pobj].[user_id] = @user_id AND [pobj].[{RoleActionType.TypeToString(roleAction)}] = 1\r\n" +
                "                )\r\n" +
                "            )";
        }
    }
}
