-- Keyword explorer, glossary terms of a keyword (KeywordTermsService, KeywordTermDetailed): the terms whose
-- keyword (KeywordsGenerateData.sql) is @keyword, that the user may view (@global_view, or the term in
-- permissions_terms_v for @user_id), with their type, glossary and the number of objects sharing the keyword.
SELECT g.term_id AS glossary_term_id, gt.icon_id AS glossary_icon_id, g.title AS glossary_term_title,
    gt.title AS glossary_type_title,
    CAST((SELECT COUNT(*) FROM dbo.object_keywords c WHERE c.keyword = k.keyword AND c.type <> 'X') AS INT) AS counter,
    g.title AS term_name, 0 AS suggestion_id,
    g.description_plain, d.title AS database_title, g.database_id
FROM dbo.object_keywords k
INNER JOIN dbo.glossary_terms g ON g.term_id = k.object_id
INNER JOIN dbo.databases d ON d.database_id = g.database_id
LEFT JOIN dbo.glossary_term_types gt ON gt.term_type_id = g.type_id
WHERE k.object_type = 'G' AND k.keyword = LOWER(@keyword)
    AND (CAST(@global_view AS INT) = 1
        OR g.term_id IN (SELECT p.object_id FROM dbo.permissions_terms_v p WHERE p.user_id = @user_id))
