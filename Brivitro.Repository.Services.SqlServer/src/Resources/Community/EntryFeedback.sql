-- Feedback on glossary entries (terms) (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    gt.database_id AS container_id, gt.term_id AS object_id, g.database_id AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    gt.title AS name, gt.title, 'TERM' AS object_type, CAST(NULL AS VARCHAR(250)) AS subtype, CAST(NULL AS VARCHAR(250)) AS status, gt.source,
    g.name AS parent_name, g.title AS parent_title, 'GLOSSARY' AS parent_type,
    g.type AS parent_subtype, CAST(NULL AS VARCHAR(250)) AS parent_status, CAST(NULL AS VARCHAR(250)) AS parent_source,
    CAST(NULL AS VARCHAR(250)) AS path, CAST(NULL AS VARCHAR(250)) AS parent_schema, CAST(NULL AS VARCHAR(250)) AS "schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.glossary_terms gt ON gt.term_id = fl.object_id
INNER JOIN dbo.databases g ON g.database_id = gt.database_id
WHERE fl.object_type = 'TERM'
    AND EXISTS (SELECT 1 FROM dbo.permissions_terms_v p WHERE p.object_id = gt.term_id AND p.user_id = @user_id)
