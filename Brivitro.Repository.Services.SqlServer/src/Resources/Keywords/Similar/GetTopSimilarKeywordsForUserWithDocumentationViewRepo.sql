-- Keyword explorer, most used keywords for a user who may view the documentation of the whole repository
-- (KeywordSimilarKeywordsService, KeywordSimple): each keyword with the number of objects that have it,
-- objects marked deleted (type X) not counted. @database_id NULL means every source.
SELECT k.keyword, CAST(SUM(CASE WHEN k.type <> 'X' THEN 1 ELSE 0 END) AS INT) AS count
FROM dbo.object_keywords k
WHERE CAST(@database_id AS INT) IS NULL OR k.database_id = CAST(@database_id AS INT)
GROUP BY k.keyword
