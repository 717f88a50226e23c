-- Feedback on domains (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    CAST(NULL AS INT) AS container_id, dm.domain_id AS object_id, CAST(NULL AS INT) AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    dm.title AS name, dm.title, 'DOMAIN' AS object_type, dm.type AS subtype, CAST(NULL AS VARCHAR(250)) AS status, CAST(NULL AS VARCHAR(250)) AS source,
    CAST(NULL AS VARCHAR(250)) AS parent_name, CAST(NULL AS VARCHAR(250)) AS parent_title, CAST(NULL AS VARCHAR(250)) AS parent_type,
    CAST(NULL AS VARCHAR(250)) AS parent_subtype, CAST(NULL AS VARCHAR(250)) AS parent_status, CAST(NULL AS VARCHAR(250)) AS parent_source,
    CAST(NULL AS VARCHAR(250)) AS path, CAST(NULL AS VARCHAR(250)) AS parent_schema, CAST(NULL AS VARCHAR(250)) AS "schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.domains dm ON dm.domain_id = fl.object_id
WHERE fl.object_type = 'DOMAIN'
    AND EXISTS (SELECT 1 FROM dbo.cache_permissions_domains_full p
        WHERE p.object_id = dm.domain_id AND p.user_id = @user_id AND p.documentation_view = 1)
