-- Keyword explorer, clear (KeywordProcessingService.Clear): removes the generated keyword data and the times
-- of the reloads (GetReloadInfo.sql).
DELETE FROM dbo.object_keywords;
DELETE FROM dbo.explorer_keywords;
DELETE FROM dbo.explorer_names;
DELETE FROM dbo.configuration WHERE "key" IN ('KEYWORDS_LAST_FULL_RELOAD', 'KEYWORDS_LAST_INCREMENTAL_RELOAD');
