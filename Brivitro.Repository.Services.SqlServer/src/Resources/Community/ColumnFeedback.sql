-- Feedback on table columns (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    t.database_id AS container_id, c.column_id AS object_id, t.table_id AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    c.name, c.title, 'COLUMN' AS object_type, c.sub_type AS subtype, c.status, c.source,
    t.name AS parent_name, t.title AS parent_title, t.object_type AS parent_type,
    t.subtype AS parent_subtype, t.status AS parent_status, t.source AS parent_source,
    c.path, t."schema" AS parent_schema, CAST(NULL AS VARCHAR(250)) AS "schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.columns c ON c.column_id = fl.object_id AND c.report_id IS NULL
INNER JOIN dbo.tables t ON t.table_id = c.table_id
WHERE fl.object_type = 'COLUMN'
    AND EXISTS (SELECT 1 FROM dbo.permissions_columns_v p WHERE p.object_id = c.column_id AND p.user_id = @user_id)
