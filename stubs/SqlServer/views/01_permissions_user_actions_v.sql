-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer, run by the schema step after the EF
-- model's tables): every permission row spread to the users it reaches, one row per action of its role.
-- A row of user_type GROUP (or with only a group) reaches each member of the group, any other row its user.
-- object_type is the scope: REPOSITORY (everything), DATABASE, DOMAIN or AREA with database_id holding the
-- id of that database, domain or area. Read by the permissions_*_full_v views.
CREATE OR REPLACE VIEW dbo.permissions_user_actions_v AS
SELECT grants.user_id, UPPER(grants.object_type) AS object_type, grants.object_id, UPPER(ra.action_code) AS action_code
FROM (
    SELECT p.user_id, p.object_type, p.database_id AS object_id, p.role_id
    FROM dbo.permissions p
    WHERE p.user_id IS NOT NULL AND UPPER(COALESCE(p.user_type, 'USER')) <> 'GROUP'
    UNION
    SELECT m.user_id, p.object_type, p.database_id AS object_id, p.role_id
    FROM dbo.permissions p
    INNER JOIN dbo.users_user_groups m ON m.user_group_id = p.user_group_id
    WHERE UPPER(COALESCE(p.user_type, '')) = 'GROUP' OR p.user_id IS NULL
) grants
INNER JOIN dbo.role_actions ra ON ra.role_id = grants.role_id;
