-- Keyword explorer, most used keywords for a user without documentation view on the whole repository
-- (KeywordSimilarKeywordsService, KeywordSimple): as GetTopSimilarKeywordsForUserWithDocumentationViewRepo.sql,
-- counting only the objects that user @user_id may view. @database_id NULL means every source.
SELECT k.keyword, CAST(SUM(CASE WHEN k.type <> 'X' THEN 1 ELSE 0 END) AS INT) AS count
FROM dbo.object_keywords k
WHERE (CAST(@database_id AS INT) IS NULL OR k.database_id = CAST(@database_id AS INT))
    AND ((k.object_type = 'T' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_tables_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'C' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_columns_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'R' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_reports_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'F' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_report_columns_v p WHERE p.user_id = @user_id))
        OR (k.object_type = 'G' AND k.object_id IN (SELECT p.object_id FROM dbo.permissions_terms_v p WHERE p.user_id = @user_id)))
GROUP BY k.keyword
