-- Feedback on report columns (fields) (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    r.database_id AS container_id, c.column_id AS object_id, r.report_id AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    c.name, c.title, 'COLUMN' AS object_type, c.sub_type AS subtype, c.status, c.source,
    r.name AS parent_name, r.title AS parent_title, r.object_type AS parent_type,
    r.subtype AS parent_subtype, r.status AS parent_status, r.source AS parent_source,
    c.path, r."schema" AS parent_schema, CAST(NULL AS VARCHAR(250)) AS "schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.columns c ON c.column_id = fl.object_id
INNER JOIN dbo.reports r ON r.report_id = c.report_id
WHERE fl.object_type = 'COLUMN'
    AND EXISTS (SELECT 1 FROM dbo.permissions_report_columns_v p WHERE p.object_id = c.column_id AND p.user_id = @user_id)
