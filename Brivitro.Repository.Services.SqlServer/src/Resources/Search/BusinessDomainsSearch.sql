-- Search, business domains (Search/QueryBuilders, SearchModel): the base query of group BUSINESS_DOMAIN; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Domains of type BUSINESS and their areas (an area has its domain as container).
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    'DOMAIN' AS object_type, 'DOMAIN' AS type, 'BUSINESS_DOMAIN' AS "group", CAST(NULL AS INT) AS database_id,
    CAST(NULL AS VARCHAR(4000)) AS database_type, CAST(NULL AS VARCHAR(4000)) AS database_name,
    CAST(NULL AS VARCHAR(4000)) AS database_class, CAST(NULL AS VARCHAR(4000)) AS data_source_type,
    CAST(NULL AS VARCHAR(4000)) AS host, asset.type AS subtype, CAST(NULL AS VARCHAR(4000)) AS subtype_name,
    CAST(NULL AS INT) AS icon_id, asset.domain_id AS id, asset.title AS name, asset.title,
    CAST(NULL AS VARCHAR(4000)) AS "schema", CAST(0 AS BIT) AS show_schema,
    CAST(NULL AS BIT) AS show_schema_override, CAST(NULL AS VARCHAR(4000)) AS path,
    CAST(NULL AS VARCHAR(4000)) AS source, CAST(NULL AS VARCHAR(4000)) AS status,
    asset.description_plain AS description, CAST(NULL AS VARCHAR(4000)) AS definition,
    CAST(NULL AS INT) AS parent_id, CAST(NULL AS VARCHAR(4000)) AS parent_type,
    CAST(NULL AS VARCHAR(4000)) AS parent_schema, CAST(NULL AS VARCHAR(4000)) AS parent_name,
    CAST(NULL AS VARCHAR(4000)) AS parent_title, CAST(NULL AS VARCHAR(4000)) AS parent_source,
    CAST(NULL AS VARCHAR(4000)) AS parent_status, asset.workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.domains asset
WHERE asset.type = 'BUSINESS'
    AND (CAST(@global_view AS INT) = 1
        OR EXISTS (SELECT 1 FROM dbo.permissions_user_actions_v a WHERE a.user_id = @user_id
            AND a.action_code IN ('DOCUMENTATION_VIEW', 'DOCUMENTATION_EDIT')
            AND (a.object_type = 'REPOSITORY' OR (a.object_type = 'DOMAIN' AND a.object_id = asset.domain_id))))
    {@CUSTOM_PARAMETER_DOMAIN_PERMISSIONS_FILTERS}
UNION ALL
SELECT
    'AREA' AS object_type, 'AREA' AS type, 'BUSINESS_DOMAIN' AS "group", dm.domain_id AS database_id,
    'DOMAIN' AS database_type, dm.title AS database_name, 'DOMAIN' AS database_class,
    CAST(NULL AS VARCHAR(4000)) AS data_source_type, CAST(NULL AS VARCHAR(4000)) AS host, dm.type AS subtype,
    CAST(NULL AS VARCHAR(4000)) AS subtype_name, CAST(NULL AS INT) AS icon_id, asset.area_id AS id,
    asset.title AS name, asset.title, CAST(NULL AS VARCHAR(4000)) AS "schema", CAST(0 AS BIT) AS show_schema,
    CAST(NULL AS BIT) AS show_schema_override, CAST(NULL AS VARCHAR(4000)) AS path,
    CAST(NULL AS VARCHAR(4000)) AS source, CAST(NULL AS VARCHAR(4000)) AS status,
    asset.description_plain AS description, CAST(NULL AS VARCHAR(4000)) AS definition, pa.area_id AS parent_id,
    CASE WHEN pa.area_id IS NULL THEN NULL ELSE 'AREA' END AS parent_type,
    CAST(NULL AS VARCHAR(4000)) AS parent_schema, pa.title AS parent_name, pa.title AS parent_title,
    CAST(NULL AS VARCHAR(4000)) AS parent_source, CAST(NULL AS VARCHAR(4000)) AS parent_status,
    asset.workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.areas asset
INNER JOIN dbo.domains dm ON dm.domain_id = asset.domain_id
LEFT JOIN dbo.areas pa ON pa.area_id = asset.parent_area_id
WHERE dm.type = 'BUSINESS'
    AND (CAST(@global_view AS INT) = 1
        OR asset.area_id IN (SELECT p.object_id FROM dbo.permissions_areas_full_v p
            WHERE p.user_id = @user_id AND p.documentation_view = 1))
    {@CUSTOM_PARAMETER_AREA_PERMISSIONS_FILTERS}
