-- Feedback on procedures, functions and the other objects kept in the procedures table (FeedbackQueryProvider: one of the blocks that ObjectFeedbackQueryBuilder joins with UNION ALL, all with the
-- same columns in the same order). One row per feedback link, the feedback with its linked object and that
-- the parent of that object, where the user @user_id may view the object.
SELECT f.creation_date, f.type, f.feedback_id, f.resolved,
    pr.database_id AS container_id, pr.procedure_id AS object_id, CAST(NULL AS INT) AS parent_object_id, CAST(NULL AS INT) AS icon_id,
    pr.name, pr.title, pr.object_type, pr.subtype, pr.status, pr.source,
    CAST(NULL AS VARCHAR(250)) AS parent_name, CAST(NULL AS VARCHAR(250)) AS parent_title, CAST(NULL AS VARCHAR(250)) AS parent_type,
    CAST(NULL AS VARCHAR(250)) AS parent_subtype, CAST(NULL AS VARCHAR(250)) AS parent_status, CAST(NULL AS VARCHAR(250)) AS parent_source,
    CAST(NULL AS VARCHAR(250)) AS path, CAST(NULL AS VARCHAR(250)) AS parent_schema, pr."schema"
FROM dbo.feedback f
INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
INNER JOIN dbo.procedures pr ON pr.procedure_id = fl.object_id AND pr.object_type = fl.object_type
WHERE EXISTS (SELECT 1 FROM dbo.permissions_procedures_v p WHERE p.object_id = pr.procedure_id AND p.user_id = @user_id)
