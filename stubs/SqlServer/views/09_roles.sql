-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): the repository's Admin role (not default)
-- with every role action (RoleActionType), as the Repository Creator's create script writes it for a new repository.
WITH admin AS (
    INSERT INTO dbo.roles (name, "default")
    SELECT 'Admin', CAST(0 AS BOOLEAN) WHERE NOT EXISTS (SELECT 1 FROM dbo.roles)
    RETURNING role_id)
INSERT INTO dbo.role_actions (role_id, action_code)
SELECT admin.role_id, actions.action_code FROM admin CROSS JOIN (VALUES ('WEB_ACCESS'), ('DOCUMENTATION_VIEW'),
    ('DOCUMENTATION_EDIT'), ('COMMUNITY_VIEW'), ('COMMUNITY_EDIT'), ('SOURCE_CONNECTION_VIEW'), ('PROFILING_VIEW_DISTRIBUTION'),
    ('PROFILING_VIEW_DATA'), ('SCRIPTS_VIEW'), ('SCHEMA_CHANGES_VIEW'), ('AI_DESCRIPTION_GENERATE'), ('ADMIN'), ('HISTORY_VIEW'),
    ('BADGE'), ('MANAGE_EXTERNAL_QUERIES')) AS actions (action_code);
