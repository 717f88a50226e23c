-- Community of a trigger (ObjectCollectionFeedbackIdsService.GetFeedbackIDs, object @object_id of class @object_type):
-- feedback on the trigger.
-- One row per feedback (or workflow history entry when @hasWorkflowLicense): creation_date, type, feedback_id,
-- resolved. Shown when the user @user_id has community view on the table of the trigger (or @global_community_view). The caller may
-- append "AND <filter on results>" after the WHERE below, then orders and pages.
SELECT results.creation_date, results.type, results.feedback_id, results.resolved
FROM (
    SELECT DISTINCT f.creation_date, f.type, f.feedback_id, f.resolved
    FROM dbo.feedback f
    INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
    WHERE fl.object_type = 'TRIGGER' AND fl.object_id = @object_id
) AS results
WHERE (CAST(@global_community_view AS INT) = 1
    OR EXISTS (SELECT 1 FROM dbo.triggers tr
        INNER JOIN dbo.permissions_tables_full_v p ON p.object_id = tr.table_id
        WHERE tr.trigger_id = @object_id AND p.user_id = @user_id AND p.community_view = 1))
