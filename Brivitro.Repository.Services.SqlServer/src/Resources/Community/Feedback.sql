-- The community feed of the portal (PortalFeedbackQueryBuilder): every feedback with at least one linked object on
-- which the user @user_id has community view (or @global_community_view), one row per feedback: feedback_id,
-- creation_date, type, resolved and last_activity_date (its last change or comment). {@CUSTOM_PARAMETER_FILTERS}
-- is replaced by "WHERE 1=1" and optional filters on feedback and its comments (comments);
-- {@CUSTOM_BUSINESS_TYPES_FILTER} by an optional filter on the type of a linked domain (domain). The caller may
-- append ORDER BY and OFFSET ... FETCH.
SELECT DISTINCT feedback.feedback_id, feedback.creation_date, feedback.type, feedback.resolved,
    CASE WHEN last_comment.creation_date > feedback.last_modification_date THEN last_comment.creation_date
        ELSE feedback.last_modification_date END AS last_activity_date
FROM dbo.feedback feedback
LEFT JOIN dbo.feedback_comments comments ON comments.feedback_id = feedback.feedback_id
LEFT JOIN (
    SELECT fc.feedback_id, MAX(fc.creation_date) AS creation_date
    FROM dbo.feedback_comments fc
    GROUP BY fc.feedback_id
) AS last_comment ON last_comment.feedback_id = feedback.feedback_id
{@CUSTOM_PARAMETER_FILTERS}
AND EXISTS (
    SELECT 1
    FROM dbo.feedback_links fl
    WHERE fl.feedback_id = feedback.feedback_id
        AND (
            (fl.object_type = 'DOMAIN' AND EXISTS (
                SELECT 1 FROM dbo.domains domain
                WHERE domain.domain_id = fl.object_id {@CUSTOM_BUSINESS_TYPES_FILTER}
                    AND (CAST(@global_community_view AS INT) = 1 OR EXISTS (SELECT 1 FROM dbo.cache_permissions_domains_full p
                        WHERE p.object_id = domain.domain_id AND p.user_id = @user_id AND p.community_view = 1))))
            OR (fl.object_type = 'AREA' AND EXISTS (
                SELECT 1 FROM dbo.areas a
                INNER JOIN dbo.domains domain ON domain.domain_id = a.domain_id
                WHERE a.area_id = fl.object_id {@CUSTOM_BUSINESS_TYPES_FILTER}
                    AND (CAST(@global_community_view AS INT) = 1 OR EXISTS (SELECT 1 FROM dbo.permissions_areas_full_v p
                        WHERE p.object_id = a.area_id AND p.user_id = @user_id AND p.community_view = 1))))
            OR EXISTS (
                SELECT 1
                FROM (
                    SELECT t.object_type, t.table_id AS object_id, t.database_id FROM dbo.tables t
                    UNION ALL SELECT pr.object_type, pr.procedure_id, pr.database_id FROM dbo.procedures pr
                    UNION ALL SELECT r.object_type, r.report_id, r.database_id FROM dbo.reports r
                    UNION ALL SELECT 'COLUMN', c.column_id, COALESCE(t.database_id, r.database_id) FROM dbo.columns c
                        LEFT JOIN dbo.tables t ON t.table_id = c.table_id LEFT JOIN dbo.reports r ON r.report_id = c.report_id
                    UNION ALL SELECT 'TRIGGER', tr.trigger_id, t.database_id FROM dbo.triggers tr
                        INNER JOIN dbo.tables t ON t.table_id = tr.table_id
                    UNION ALL SELECT 'TERM', gt.term_id, gt.database_id FROM dbo.glossary_terms gt
                    UNION ALL SELECT 'LOOKUP', l.lookup_id, l.database_id FROM dbo.lookups l
                    UNION ALL SELECT k.object_type, d.database_id, d.database_id FROM dbo.databases d
                        INNER JOIN (SELECT 'DATABASE' AS object_type UNION ALL SELECT 'REPORTING' UNION ALL SELECT 'GLOSSARY') k ON 1 = 1
                ) o
                WHERE o.object_type = fl.object_type AND o.object_id = fl.object_id
                    AND (CAST(@global_community_view AS INT) = 1 OR EXISTS (SELECT 1 FROM dbo.permissions_databases_full_v p
                        WHERE p.object_id = o.database_id AND p.user_id = @user_id AND p.community_view = 1)))))
