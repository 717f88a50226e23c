-- Recomputes the permission cache tables from permissions, role_actions and users_user_groups, by the rules of
-- Brivitro.MaterializedCacheRecalculator (PermissionRecalculationService.RecalculateAll, same rows):
-- a permission row grants its role's actions to its user (user_type USER), or to every member of its group
-- (user_type GROUP, or no user but a group), on object_type REPOSITORY (everything) or on the DATABASE, DOMAIN
-- or AREA whose id is in database_id. Codes compare upper-cased; edit implies view. Each statement repeats the
-- grants (a CTE reaches one statement).
DELETE FROM dbo.cache_permissions_repository_full;
DELETE FROM dbo.cache_permissions_repository;
DELETE FROM dbo.cache_permissions_databases_full;
DELETE FROM dbo.cache_permissions_domains_full;
DELETE FROM dbo.cache_permissions_areas_full;

-- One row per user reached by any grant; the flags come from the user's REPOSITORY grants.
WITH grants AS (
    SELECT CASE WHEN m.user_group_id IS NULL THEN p.user_id ELSE m.user_id END AS user_id,
        UPPER(p.object_type) AS object_type, p.database_id AS object_id, UPPER(ra.action_code) AS action_code
    FROM dbo.permissions p
    INNER JOIN dbo.role_actions ra ON ra.role_id = p.role_id
    LEFT JOIN dbo.users_user_groups m ON m.user_group_id = COALESCE(p.user_group_id, 0)
        AND (UPPER(p.user_type) = 'GROUP' OR (p.user_id IS NULL AND p.user_group_id IS NOT NULL))
    WHERE (UPPER(COALESCE(p.user_type, '')) <> 'GROUP' AND (p.user_id IS NOT NULL OR p.user_group_id IS NULL))
        OR m.user_id IS NOT NULL
),
repository_grants AS (
    SELECT user_id, CASE WHEN object_type = 'REPOSITORY' THEN action_code END AS action_code FROM grants
    WHERE user_id IS NOT NULL
)
INSERT INTO dbo.cache_permissions_repository_full (object_id, user_id, web_access, documentation_view,
    documentation_edit, community_view, community_edit, source_connection_view, profiling_view_distribution,
    profiling_view_data, scripts_view, schema_changes_view, ai_description_generate, admin, history_view, badge,
    manage_external_queries)
SELECT 0, user_id,
    MAX(CASE WHEN action_code = 'WEB_ACCESS' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT') THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'DOCUMENTATION_EDIT' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'COMMUNITY_VIEW' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'COMMUNITY_EDIT' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'SOURCE_CONNECTION_VIEW' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'PROFILING_VIEW_DISTRIBUTION' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'PROFILING_VIEW_DATA' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'SCRIPTS_VIEW' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'SCHEMA_CHANGES_VIEW' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'AI_DESCRIPTION_GENERATE' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'ADMIN' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'HISTORY_VIEW' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'BADGE' THEN 1 ELSE 0 END),
    MAX(CASE WHEN action_code = 'MANAGE_EXTERNAL_QUERIES' THEN 1 ELSE 0 END)
FROM repository_grants
GROUP BY user_id;

-- The users with any REPOSITORY grant.
WITH grants AS (
    SELECT CASE WHEN m.user_group_id IS NULL THEN p.user_id ELSE m.user_id END AS user_id,
        UPPER(p.object_type) AS object_type
    FROM dbo.permissions p
    INNER JOIN dbo.role_actions ra ON ra.role_id = p.role_id
    LEFT JOIN dbo.users_user_groups m ON m.user_group_id = COALESCE(p.user_group_id, 0)
        AND (UPPER(p.user_type) = 'GROUP' OR (p.user_id IS NULL AND p.user_group_id IS NOT NULL))
    WHERE (UPPER(COALESCE(p.user_type, '')) <> 'GROUP' AND (p.user_id IS NOT NULL OR p.user_group_id IS NULL))
        OR m.user_id IS NOT NULL
)
INSERT INTO dbo.cache_permissions_repository (user_id)
SELECT DISTINCT user_id FROM grants WHERE object_type = 'REPOSITORY' AND user_id IS NOT NULL;

-- Each database a user may view (a REPOSITORY grant, or a grant on that database), and whether he may edit it.
WITH grants AS (
    SELECT CASE WHEN m.user_group_id IS NULL THEN p.user_id ELSE m.user_id END AS user_id,
        UPPER(p.object_type) AS object_type, p.database_id AS object_id, UPPER(ra.action_code) AS action_code
    FROM dbo.permissions p
    INNER JOIN dbo.role_actions ra ON ra.role_id = p.role_id
    LEFT JOIN dbo.users_user_groups m ON m.user_group_id = COALESCE(p.user_group_id, 0)
        AND (UPPER(p.user_type) = 'GROUP' OR (p.user_id IS NULL AND p.user_group_id IS NOT NULL))
    WHERE (UPPER(COALESCE(p.user_type, '')) <> 'GROUP' AND (p.user_id IS NOT NULL OR p.user_group_id IS NULL))
        OR m.user_id IS NOT NULL
)
INSERT INTO dbo.cache_permissions_databases_full (object_id, user_id, documentation_view, documentation_edit)
SELECT d.database_id, g.user_id, 1, MAX(CASE WHEN g.action_code = 'DOCUMENTATION_EDIT' THEN 1 ELSE 0 END)
FROM grants g
INNER JOIN dbo.databases d ON g.object_type = 'REPOSITORY' OR (g.object_type = 'DATABASE' AND g.object_id = d.database_id)
WHERE g.user_id IS NOT NULL AND g.action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT')
GROUP BY d.database_id, g.user_id;

-- Each domain a user may view (a REPOSITORY grant, or a grant on that domain); view only.
WITH grants AS (
    SELECT CASE WHEN m.user_group_id IS NULL THEN p.user_id ELSE m.user_id END AS user_id,
        UPPER(p.object_type) AS object_type, p.database_id AS object_id, UPPER(ra.action_code) AS action_code
    FROM dbo.permissions p
    INNER JOIN dbo.role_actions ra ON ra.role_id = p.role_id
    LEFT JOIN dbo.users_user_groups m ON m.user_group_id = COALESCE(p.user_group_id, 0)
        AND (UPPER(p.user_type) = 'GROUP' OR (p.user_id IS NULL AND p.user_group_id IS NOT NULL))
    WHERE (UPPER(COALESCE(p.user_type, '')) <> 'GROUP' AND (p.user_id IS NOT NULL OR p.user_group_id IS NULL))
        OR m.user_id IS NOT NULL
)
INSERT INTO dbo.cache_permissions_domains_full (object_id, user_id, documentation_view)
SELECT DISTINCT d.domain_id, g.user_id, 1
FROM grants g
INNER JOIN dbo.domains d ON g.object_type = 'REPOSITORY' OR (g.object_type = 'DOMAIN' AND g.object_id = d.domain_id)
WHERE g.user_id IS NOT NULL AND g.action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT');

-- One row per user who sees areas at all: view or edit on the repository, a domain or an area.
WITH grants AS (
    SELECT CASE WHEN m.user_group_id IS NULL THEN p.user_id ELSE m.user_id END AS user_id,
        UPPER(p.object_type) AS object_type, UPPER(ra.action_code) AS action_code
    FROM dbo.permissions p
    INNER JOIN dbo.role_actions ra ON ra.role_id = p.role_id
    LEFT JOIN dbo.users_user_groups m ON m.user_group_id = COALESCE(p.user_group_id, 0)
        AND (UPPER(p.user_type) = 'GROUP' OR (p.user_id IS NULL AND p.user_group_id IS NOT NULL))
    WHERE (UPPER(COALESCE(p.user_type, '')) <> 'GROUP' AND (p.user_id IS NOT NULL OR p.user_group_id IS NULL))
        OR m.user_id IS NOT NULL
)
INSERT INTO dbo.cache_permissions_areas_full (object_id, user_id, documentation_view)
SELECT DISTINCT 0, user_id, 1
FROM grants
WHERE user_id IS NOT NULL AND object_type IN ('REPOSITORY', 'DOMAIN', 'AREA')
    AND action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT');
