-- Keyword explorer, tables of a keyword (KeywordDataAssetsService, KeywordTable): the tables whose keyword
-- (KeywordsGenerateData.sql) is @keyword or whose tag field (custom field @custom_field_id, a comma separated
-- list) holds it, in source @database_id (NULL: every source), that the user may view (@global_view, or
-- permissions_tables_v for @user_id); with the tag value, the glossary term mapped to the table
-- and the number of objects sharing the keyword. {@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}: the
-- quoted types held in dbo.tables.
SELECT t.name AS table_name, t.title AS table_title, t.object_type AS table_type, d.title AS database_name,
    t.table_id, t.subtype AS table_subtype, t.database_id, d.type AS database_type, d.class AS database_class,
    tag.value AS tag_title,
    g.term_id AS glossary_term_id, gt.icon_id AS glossary_icon_id, g.title AS glossary_term_title,
    gt.title AS glossary_type_title,
    CAST((SELECT COUNT(*) FROM dbo.object_keywords n WHERE n.keyword = LOWER(@keyword) AND n.type <> 'X') AS INT) AS counter,
    g.title AS term_name, 0 AS suggestion_id
FROM dbo.tables t
INNER JOIN dbo.databases d ON d.database_id = t.database_id
LEFT JOIN dbo.custom_fields_values tag
    ON tag.custom_field_id = @custom_field_id AND tag.object_id = t.table_id AND tag.object_type = t.object_type
LEFT JOIN (SELECT m.object_id, m.object_type, MIN(m.term_id) AS term_id FROM dbo.glossary_mappings m
           GROUP BY m.object_id, m.object_type) gm ON gm.object_id = t.table_id AND gm.object_type = t.object_type
LEFT JOIN dbo.glossary_terms g ON g.term_id = gm.term_id
LEFT JOIN dbo.glossary_term_types gt ON gt.term_type_id = g.type_id
WHERE t.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND (CAST(@database_id AS INT) IS NULL OR t.database_id = CAST(@database_id AS INT))
    AND (t.table_id IN (SELECT k.object_id FROM dbo.object_keywords k WHERE k.object_type = 'T' AND k.keyword = LOWER(@keyword))
        OR CONCAT(',', LOWER(REPLACE(tag.value, ' ', '')), ',') LIKE CONCAT('%,', LOWER(@keyword), ',%'))
    AND (CAST(@global_view AS INT) = 1
        OR t.table_id IN (SELECT p.object_id FROM dbo.permissions_tables_v p WHERE p.user_id = @user_id))
