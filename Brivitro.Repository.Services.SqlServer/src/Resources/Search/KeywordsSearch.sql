-- Search, keywords (Search/QueryBuilders, SearchModel): the base query of group KEYWORD; the builders wrap it as
-- "(...) AS q" and filter and rank on its columns, which are the same in every search base query.
-- One row per documented object keyword (KeywordsGenerateData.sql), not for objects marked deleted, with the
-- data source of the object (aliased asset: custom field columns are those of the data source).
-- Only the objects that user @user_id may view.
SELECT
    'KEYWORD' AS object_type, 'KEYWORD' AS type, 'KEYWORD' AS "group", asset.database_id,
    asset.type AS database_type, asset.title AS database_name, asset.class AS database_class,
    asset.class AS data_source_type, asset.host, CAST(NULL AS VARCHAR(4000)) AS subtype,
    CAST(NULL AS VARCHAR(4000)) AS subtype_name, CAST(NULL AS INT) AS icon_id, k.object_id AS id,
    k.keyword AS name, CAST(NULL AS VARCHAR(4000)) AS title, CAST(NULL AS VARCHAR(4000)) AS "schema",
    CAST(CAST(asset.show_schema AS INT) AS BIT) AS show_schema,
    CAST(CAST(asset.show_schema_override AS INT) AS BIT) AS show_schema_override,
    CAST(NULL AS VARCHAR(4000)) AS path, CAST(NULL AS VARCHAR(4000)) AS source,
    CAST(NULL AS VARCHAR(4000)) AS status, CAST(NULL AS VARCHAR(4000)) AS description,
    CAST(NULL AS VARCHAR(4000)) AS definition, CAST(NULL AS INT) AS parent_id,
    CAST(NULL AS VARCHAR(4000)) AS parent_type, CAST(NULL AS VARCHAR(4000)) AS parent_schema,
    CAST(NULL AS VARCHAR(4000)) AS parent_name, CAST(NULL AS VARCHAR(4000)) AS parent_title,
    CAST(NULL AS VARCHAR(4000)) AS parent_source, CAST(NULL AS VARCHAR(4000)) AS parent_status,
    CAST(NULL AS INT) AS workflow_status_id
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}
FROM dbo.object_keywords k
INNER JOIN dbo.databases asset ON asset.database_id = k.database_id
WHERE k.type <> 'X'
    AND ((k.object_type = 'T' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_tables_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'C' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_columns_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'R' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_reports_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'F' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_report_columns_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'G' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_terms_v p WHERE p.user_id = @user_id)))
