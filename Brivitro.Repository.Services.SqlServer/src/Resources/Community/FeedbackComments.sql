-- The latest comments of feedback (CommentsService.GetComments): for each feedback its @comments_limit most recent
-- entries of feedback_comments, with the login and name of their author. {@CUSTOM_PARAMETER_FILTER} is replaced by
-- an optional "AND (...)" filter on the comment (fc) and its text column comment; the caller keeps the feedback
-- it asked for and orders.
SELECT limited.feedback_id, limited.comment_id, limited.comment, limited.action, limited.creation_date,
    limited.last_modification_date, limited.user_id, limited.login, limited.name
FROM (
    SELECT fc.feedback_id, fc.comment_id, fc.comment, fc.action, fc.creation_date, fc.last_modification_date,
        fc.user_id, u.login, u.name,
        ROW_NUMBER() OVER (PARTITION BY fc.feedback_id ORDER BY fc.creation_date DESC, fc.comment_id DESC) AS rn
    FROM dbo.feedback_comments fc
    LEFT JOIN dbo.licenses u ON u.license_id = fc.user_id
    WHERE 1 = 1 {@CUSTOM_PARAMETER_FILTER}
) AS limited
WHERE limited.rn <= @comments_limit
