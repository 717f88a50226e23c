-- Search, glossary terms (Search/QueryBuilders, SearchModel): the base query of group TERM; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- The asset row is aliased asset for the custom field columns and the permission filter tokens.
-- Parameters: @user_id, @global_view (documentation view on the whole repository).
SELECT
    'TERM' AS object_type, 'TERM' AS type, 'TERM' AS "group", d.database_id, d.type AS database_type,
    d.title AS database_name, d.class AS database_class, d.class AS data_source_type, d.host,
    tt.code AS subtype, tt.title AS subtype_name, tt.icon_id, asset.term_id AS id, asset.title AS name,
    asset.title, CAST(NULL AS VARCHAR(4000)) AS "schema",
    CAST(CAST(d.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(d.show_schema_override AS INT) AS BIT) AS show_schema_override,
    CAST(NULL AS VARCHAR(4000)) AS path, asset.source, CAST(NULL AS VARCHAR(4000)) AS status,
    asset.description_plain AS description, CAST(NULL AS VARCHAR(4000)) AS definition, pt.term_id AS parent_id,
    CASE WHEN pt.term_id IS NULL THEN NULL ELSE 'TERM' END AS parent_type,
    CAST(NULL AS VARCHAR(4000)) AS parent_schema, pt.title AS parent_name, pt.title AS parent_title,
    pt.source AS parent_source, CAST(NULL AS VARCHAR(4000)) AS parent_status, asset.workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.glossary_terms asset
INNER JOIN dbo.databases d ON d.database_id = asset.database_id
LEFT JOIN dbo.glossary_term_types tt ON tt.term_type_id = asset.type_id
LEFT JOIN dbo.glossary_terms pt ON pt.term_id = asset.parent_id
WHERE (CAST(@global_view AS INT) = 1
        OR asset.term_id IN (SELECT p.object_id FROM dbo.permissions_terms_v p WHERE p.user_id = @user_id))
    {@CUSTOM_PARAMETER_TERM_PERMISSIONS_FILTERS}
