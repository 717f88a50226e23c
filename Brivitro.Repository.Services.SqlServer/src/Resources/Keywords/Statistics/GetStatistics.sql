-- Keyword explorer, storage (KeywordStatisticsService, KeywordStatistics): rows of each keyword table and the
-- space they take, estimated the same way on every server as one 8 KB page plus 64 bytes a row (the servers
-- report table sizes through different catalogs).
SELECT s.table_name, s.table_group, s."rows",
    CAST((s."rows" * 64 + 8192) / 1048576.0 AS DECIMAL(18, 4)) AS total_space_mb
FROM (
    SELECT 'object_keywords' AS table_name, 'KEYWORDS' AS table_group, CAST(COUNT(*) AS BIGINT) AS "rows"
    FROM dbo.object_keywords
    UNION ALL
    SELECT 'explorer_keywords', 'KEYWORDS', CAST(COUNT(*) AS BIGINT) FROM dbo.explorer_keywords
    UNION ALL
    SELECT 'explorer_names', 'NAMES', CAST(COUNT(*) AS BIGINT) FROM dbo.explorer_names
) s
