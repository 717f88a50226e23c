-- Search, programs (procedures, functions ...) (Search/QueryBuilders, SearchModel): the base query of group PROGRAM; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    asset.object_type, asset.object_type AS type, 'PROGRAM' AS "group", d.database_id, d.type AS database_type,
    d.title AS database_name, d.class AS database_class, d.class AS data_source_type, d.host, asset.subtype,
    CAST(NULL AS VARCHAR(4000)) AS subtype_name, CAST(NULL AS INT) AS icon_id, asset.procedure_id AS id,
    asset.name, asset.title, asset."schema", CAST(CAST(d.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(d.show_schema_override AS INT) AS BIT) AS show_schema_override,
    CAST(NULL AS VARCHAR(4000)) AS path, asset.source, asset.status, asset.description_plain AS description,
    asset.definition, CAST(NULL AS INT) AS parent_id, CAST(NULL AS VARCHAR(4000)) AS parent_type,
    CAST(NULL AS VARCHAR(4000)) AS parent_schema, CAST(NULL AS VARCHAR(4000)) AS parent_name,
    CAST(NULL AS VARCHAR(4000)) AS parent_title, CAST(NULL AS VARCHAR(4000)) AS parent_source,
    CAST(NULL AS VARCHAR(4000)) AS parent_status, CAST(NULL AS INT) AS workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.procedures asset
INNER JOIN dbo.databases d ON d.database_id = asset.database_id
WHERE (CAST(@global_view AS INT) = 1
        OR asset.procedure_id IN (SELECT p.object_id FROM dbo.permissions_procedures_v p WHERE p.user_id = @user_id))
    {@CUSTOM_PARAMETER_PROCEDURE_PERMISSIONS_FILTERS}
