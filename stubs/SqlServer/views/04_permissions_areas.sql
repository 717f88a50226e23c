-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): each user's rights on each business
-- area, from the grants on the repository, on the area's domain, and on the area or any area above it
-- (cache_area_ancestors, which the permission-cache recalculation fills). Edit implies view.
CREATE OR REPLACE VIEW dbo.permissions_areas_full_v AS
SELECT ar.area_id AS object_id,
    a.user_id,
    MAX(CASE WHEN a.action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT') THEN 1 ELSE 0 END) AS documentation_view,
    MAX(CASE WHEN a.action_code = 'DOCUMENTATION_EDIT' THEN 1 ELSE 0 END) AS documentation_edit,
    MAX(CASE WHEN a.action_code = 'WEB_ACCESS' THEN 1 ELSE 0 END) AS web_access,
    MAX(CASE WHEN a.action_code = 'COMMUNITY_VIEW' THEN 1 ELSE 0 END) AS community_view,
    MAX(CASE WHEN a.action_code = 'COMMUNITY_EDIT' THEN 1 ELSE 0 END) AS community_edit,
    MAX(CASE WHEN a.action_code = 'SOURCE_CONNECTION_VIEW' THEN 1 ELSE 0 END) AS source_connection_view,
    MAX(CASE WHEN a.action_code = 'PROFILING_VIEW_DISTRIBUTION' THEN 1 ELSE 0 END) AS profiling_view_distribution,
    MAX(CASE WHEN a.action_code = 'PROFILING_VIEW_DATA' THEN 1 ELSE 0 END) AS profiling_view_data,
    MAX(CASE WHEN a.action_code = 'SCRIPTS_VIEW' THEN 1 ELSE 0 END) AS scripts_view,
    MAX(CASE WHEN a.action_code = 'SCHEMA_CHANGES_VIEW' THEN 1 ELSE 0 END) AS schema_changes_view,
    MAX(CASE WHEN a.action_code = 'AI_DESCRIPTION_GENERATE' THEN 1 ELSE 0 END) AS ai_description_generate,
    MAX(CASE WHEN a.action_code = 'ADMIN' THEN 1 ELSE 0 END) AS admin,
    MAX(CASE WHEN a.action_code = 'HISTORY_VIEW' THEN 1 ELSE 0 END) AS history_view,
    MAX(CASE WHEN a.action_code = 'BADGE' THEN 1 ELSE 0 END) AS badge,
    MAX(CASE WHEN a.action_code = 'MANAGE_EXTERNAL_QUERIES' THEN 1 ELSE 0 END) AS manage_external_queries,
    CAST(NULL AS VARCHAR(4000)) AS actions
FROM dbo.areas ar
INNER JOIN dbo.permissions_user_actions_v a
    ON a.object_type = 'REPOSITORY'
    OR (a.object_type = 'DOMAIN' AND a.object_id = ar.domain_id)
    OR (a.object_type = 'AREA' AND (a.object_id = ar.area_id
        OR a.object_id IN (SELECT c.ancestor_id FROM dbo.cache_area_ancestors c WHERE c.area_id = ar.area_id)))
GROUP BY ar.area_id, a.user_id;
