-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): each user's rights on each report
-- column (a column with report_id): those on the database of its report.
CREATE OR REPLACE VIEW dbo.permissions_report_columns_full_v AS
SELECT c.column_id AS object_id,
    p.user_id, p.documentation_view, p.documentation_edit, p.web_access, p.community_view, p.community_edit,
    p.source_connection_view, p.profiling_view_distribution, p.profiling_view_data, p.scripts_view,
    p.schema_changes_view, p.ai_description_generate, p.admin, p.history_view, p.badge, p.manage_external_queries,
    p.actions
FROM dbo.columns c
INNER JOIN dbo.reports r ON r.report_id = c.report_id
INNER JOIN dbo.permissions_databases_full_v p ON p.object_id = r.database_id;

-- The report columns whose documentation each user may view.
CREATE OR REPLACE VIEW dbo.permissions_report_columns_v AS
SELECT p.object_id, p.user_id
FROM dbo.permissions_report_columns_full_v p
WHERE p.documentation_view = 1;
