-- Search, data sources (databases and reporting sources) (Search/QueryBuilders, SearchModel): the base query of group DATA_SOURCE; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    asset.class AS object_type, asset.class AS type, 'DATA_SOURCE' AS "group", asset.database_id,
    asset.type AS database_type, asset.title AS database_name, asset.class AS database_class,
    asset.class AS data_source_type, asset.host, asset.type AS subtype,
    CAST(NULL AS VARCHAR(4000)) AS subtype_name, CAST(NULL AS INT) AS icon_id, asset.database_id AS id,
    asset.title AS name, asset.title, CAST(NULL AS VARCHAR(4000)) AS "schema",
    CAST(CAST(asset.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(asset.show_schema_override AS INT) AS BIT) AS show_schema_override,
    CAST(NULL AS VARCHAR(4000)) AS path, CAST(NULL AS VARCHAR(4000)) AS source,
    CAST(NULL AS VARCHAR(4000)) AS status, asset.description_plain AS description,
    CAST(NULL AS VARCHAR(4000)) AS definition, CAST(NULL AS INT) AS parent_id,
    CAST(NULL AS VARCHAR(4000)) AS parent_type, CAST(NULL AS VARCHAR(4000)) AS parent_schema,
    CAST(NULL AS VARCHAR(4000)) AS parent_name, CAST(NULL AS VARCHAR(4000)) AS parent_title,
    CAST(NULL AS VARCHAR(4000)) AS parent_source, CAST(NULL AS VARCHAR(4000)) AS parent_status,
    CAST(NULL AS INT) AS workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.databases asset
WHERE asset.class IN ('DATABASE', 'REPORTING')
    AND (CAST(@global_view AS INT) = 1
        OR asset.database_id IN (SELECT p.object_id FROM dbo.permissions_databases_v p WHERE p.user_id = @user_id))
    {@CUSTOM_PARAMETER_DATABASE_PERMISSIONS_FILTERS}
