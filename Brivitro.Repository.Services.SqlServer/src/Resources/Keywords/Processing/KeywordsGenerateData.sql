-- Keyword explorer, full reload (KeywordProcessingService.GenerateData): one keyword per documented object, its
-- name (the title for a glossary term) lower-cased without separators and spaces, as KeywordHelper formats a
-- searched keyword. object_type: T table-like object, C table column, R report, F report field, G glossary term.
-- type: N, or X for an object marked deleted (status D), which keyword counts leave out. The time of the reload
-- is kept in dbo.configuration under KEYWORDS_LAST_FULL_RELOAD (read by GetReloadInfo.sql).
DELETE FROM dbo.object_keywords;

INSERT INTO dbo.object_keywords (object_id, object_type, database_id, keyword, type)
SELECT k.object_id, k.object_type, k.database_id, k.keyword, k.type
FROM (
    SELECT t.table_id AS object_id, 'T' AS object_type, t.database_id, LOWER(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(t.name, '_', ''), '.', ''), ',', ''), '@', ''), '*', ''), '/', ''), '\', ''), ':', ''), '?', ''), '(', ''), ')', ''), '[', ''), ']', ''), '-', ''), '"', ''), '''', ''), ' ', '')) AS keyword,
        CASE WHEN t.status = 'D' THEN 'X' ELSE 'N' END AS type
    FROM dbo.tables t
    UNION ALL
    SELECT c.column_id, 'C', t.database_id, LOWER(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(c.name, '_', ''), '.', ''), ',', ''), '@', ''), '*', ''), '/', ''), '\', ''), ':', ''), '?', ''), '(', ''), ')', ''), '[', ''), ']', ''), '-', ''), '"', ''), '''', ''), ' ', '')),
        CASE WHEN c.status = 'D' OR t.status = 'D' THEN 'X' ELSE 'N' END
    FROM dbo.columns c
    INNER JOIN dbo.tables t ON t.table_id = c.table_id
    UNION ALL
    SELECT r.report_id, 'R', r.database_id, LOWER(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(r.name, '_', ''), '.', ''), ',', ''), '@', ''), '*', ''), '/', ''), '\', ''), ':', ''), '?', ''), '(', ''), ')', ''), '[', ''), ']', ''), '-', ''), '"', ''), '''', ''), ' ', '')),
        CASE WHEN r.status = 'D' THEN 'X' ELSE 'N' END
    FROM dbo.reports r
    UNION ALL
    SELECT c.column_id, 'F', r.database_id, LOWER(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(c.name, '_', ''), '.', ''), ',', ''), '@', ''), '*', ''), '/', ''), '\', ''), ':', ''), '?', ''), '(', ''), ')', ''), '[', ''), ']', ''), '-', ''), '"', ''), '''', ''), ' ', '')),
        CASE WHEN c.status = 'D' OR r.status = 'D' THEN 'X' ELSE 'N' END
    FROM dbo.columns c
    INNER JOIN dbo.reports r ON r.report_id = c.report_id
    WHERE c.table_id IS NULL
    UNION ALL
    SELECT g.term_id, 'G', g.database_id, LOWER(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(g.title, '_', ''), '.', ''), ',', ''), '@', ''), '*', ''), '/', ''), '\', ''), ':', ''), '?', ''), '(', ''), ')', ''), '[', ''), ']', ''), '-', ''), '"', ''), '''', ''), ' ', '')), 'N'
    FROM dbo.glossary_terms g
) k
WHERE k.keyword IS NOT NULL AND k.keyword <> '';

UPDATE dbo.configuration SET last_modification_date = CURRENT_TIMESTAMP WHERE "key" = 'KEYWORDS_LAST_FULL_RELOAD';

INSERT INTO dbo.configuration ("key", value, is_default, last_modification_date)
SELECT 'KEYWORDS_LAST_FULL_RELOAD', NULL, '0', CURRENT_TIMESTAMP
WHERE NOT EXISTS (SELECT 1 FROM dbo.configuration WHERE "key" = 'KEYWORDS_LAST_FULL_RELOAD');
