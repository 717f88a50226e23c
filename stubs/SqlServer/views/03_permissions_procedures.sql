-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): each user's rights on each program
-- (procedure, function ...): those on its database.
CREATE OR REPLACE VIEW dbo.permissions_procedures_full_v AS
SELECT pr.procedure_id AS object_id,
    p.user_id, p.documentation_view, p.documentation_edit, p.web_access, p.community_view, p.community_edit,
    p.source_connection_view, p.profiling_view_distribution, p.profiling_view_data, p.scripts_view,
    p.schema_changes_view, p.ai_description_generate, p.admin, p.history_view, p.badge, p.manage_external_queries,
    p.actions
FROM dbo.procedures pr
INNER JOIN dbo.permissions_databases_full_v p ON p.object_id = pr.database_id;

-- The programs whose documentation each user may view.
CREATE OR REPLACE VIEW dbo.permissions_procedures_v AS
SELECT p.object_id, p.user_id
FROM dbo.permissions_procedures_full_v p
WHERE p.documentation_view = 1;
