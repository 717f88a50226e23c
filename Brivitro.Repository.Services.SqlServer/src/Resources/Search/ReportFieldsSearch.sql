-- Search, report fields (Search/QueryBuilders, SearchModel): the base query of group REPORT_FIELD; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    'COLUMN' AS object_type, 'COLUMN' AS type, 'REPORT_FIELD' AS "group", d.database_id,
    d.type AS database_type, d.title AS database_name, d.class AS database_class, d.class AS data_source_type,
    d.host, asset.item_type AS subtype, CAST(NULL AS VARCHAR(4000)) AS subtype_name,
    CAST(NULL AS INT) AS icon_id, asset.column_id AS id, asset.name, asset.title,
    CAST(NULL AS VARCHAR(4000)) AS "schema", CAST(CAST(d.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(d.show_schema_override AS INT) AS BIT) AS show_schema_override, asset.path, asset.source,
    asset.status, asset.description, CAST(NULL AS VARCHAR(4000)) AS definition, r.report_id AS parent_id,
    r.object_type AS parent_type, r."schema" AS parent_schema, r.name AS parent_name, r.title AS parent_title,
    r.source AS parent_source, r.status AS parent_status, CAST(NULL AS INT) AS workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.columns asset
INNER JOIN dbo.reports r ON r.report_id = asset.report_id
INNER JOIN dbo.databases d ON d.database_id = r.database_id
WHERE (CAST(@global_view AS INT) = 1
        OR asset.column_id IN (SELECT p.object_id FROM dbo.permissions_report_columns_v p WHERE p.user_id = @user_id))
    {@CUSTOM_PARAMETER_REPORT_COLUMN_PERMISSIONS_FILTERS}
