-- Community of another report-like object: dashboard ... (ObjectCollectionFeedbackIdsService.GetFeedbackIDs, object @object_id of class @object_type):
-- feedback on the report (a report-like type) and on its report columns.
-- One row per feedback (or workflow history entry when @hasWorkflowLicense): creation_date, type, feedback_id,
-- resolved. Shown when the user @user_id has community view on the report (or @global_community_view). The caller may
-- append "AND <filter on results>" after the WHERE below, then orders and pages.
SELECT results.creation_date, results.type, results.feedback_id, results.resolved
FROM (
    SELECT DISTINCT f.creation_date, f.type, f.feedback_id, f.resolved
    FROM dbo.feedback f
    INNER JOIN dbo.feedback_links fl ON fl.feedback_id = f.feedback_id
    WHERE (fl.object_type IN ({@CUSTOM_PARAMETER_REPORT_LIKE}) AND fl.object_id = @object_id)
        OR (fl.object_type = 'COLUMN' AND fl.object_id IN (SELECT c.column_id FROM dbo.columns c WHERE c.report_id = @object_id))
) AS results
WHERE (CAST(@global_community_view AS INT) = 1
    OR EXISTS (SELECT 1 FROM dbo.permissions_reports_full_v p WHERE p.object_id = @object_id AND p.user_id = @user_id AND p.community_view = 1))
