-- Search, program inputs (parameters of procedures) (Search/QueryBuilders, SearchModel): the base query of group PROGRAM_INPUT; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    'PARAMETER' AS object_type, 'PARAMETER' AS type, 'PROGRAM_INPUT' AS "group", d.database_id,
    d.type AS database_type, d.title AS database_name, d.class AS database_class, d.class AS data_source_type,
    d.host, CAST(NULL AS VARCHAR(4000)) AS subtype, CAST(NULL AS VARCHAR(4000)) AS subtype_name,
    CAST(NULL AS INT) AS icon_id, asset.parameter_id AS id, asset.name, CAST(NULL AS VARCHAR(4000)) AS title,
    CAST(NULL AS VARCHAR(4000)) AS "schema", CAST(CAST(d.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(d.show_schema_override AS INT) AS BIT) AS show_schema_override,
    CAST(NULL AS VARCHAR(4000)) AS path, asset.source, asset.status, asset.description,
    CAST(NULL AS VARCHAR(4000)) AS definition, pr.procedure_id AS parent_id, pr.object_type AS parent_type,
    pr."schema" AS parent_schema, pr.name AS parent_name, pr.title AS parent_title, pr.source AS parent_source,
    pr.status AS parent_status, CAST(NULL AS INT) AS workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.parameters asset
INNER JOIN dbo.procedures pr ON pr.procedure_id = asset.procedure_id
INNER JOIN dbo.databases d ON d.database_id = pr.database_id
WHERE (CAST(@global_view AS INT) = 1
        OR asset.procedure_id IN (SELECT p.object_id FROM dbo.permissions_procedures_v p WHERE p.user_id = @user_id))
    {@CUSTOM_PARAMETER_PROCEDURE_PERMISSIONS_FILTERS}
