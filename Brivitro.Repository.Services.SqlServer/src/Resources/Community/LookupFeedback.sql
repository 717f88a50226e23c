-- Feedback on lookups (reference data) (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    l.database_id AS container_id, l.lookup_id AS object_id, CAST(NULL AS INT) AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    l.name, l.title, 'LOOKUP' AS object_type, CAST(NULL AS VARCHAR(250)) AS subtype, CAST(NULL AS VARCHAR(250)) AS status, CAST(NULL AS VARCHAR(250)) AS source,
    CAST(NULL AS VARCHAR(250)) AS parent_name, CAST(NULL AS VARCHAR(250)) AS parent_title, CAST(NULL AS VARCHAR(250)) AS parent_type,
    CAST(NULL AS VARCHAR(250)) AS parent_subtype, CAST(NULL AS VARCHAR(250)) AS parent_status, CAST(NULL AS VARCHAR(250)) AS parent_source,
    CAST(NULL AS VARCHAR(250)) AS path, CAST(NULL AS VARCHAR(250)) AS parent_schema, CAST(NULL AS VARCHAR(250)) AS "schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.lookups l ON l.lookup_id = fl.object_id
WHERE fl.object_type = 'LOOKUP'
    AND EXISTS (SELECT 1 FROM dbo.permissions_lookups_v p WHERE p.object_id = l.lookup_id AND p.user_id = @user_id)
