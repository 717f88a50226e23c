-- Keyword explorer, reload times (KeywordStatisticsService, KeywordReloadInfo): the last full reload
-- (KeywordsGenerateData.sql) and the last incremental one, kept in dbo.configuration; one row, NULL when never.
SELECT MAX(CASE WHEN c."key" = 'KEYWORDS_LAST_FULL_RELOAD' THEN c.last_modification_date END) AS last_full_reload,
    MAX(CASE WHEN c."key" = 'KEYWORDS_LAST_INCREMENTAL_RELOAD' THEN c.last_modification_date END) AS last_incremental_reload
FROM dbo.configuration c
WHERE c."key" IN ('KEYWORDS_LAST_FULL_RELOAD', 'KEYWORDS_LAST_INCREMENTAL_RELOAD')
