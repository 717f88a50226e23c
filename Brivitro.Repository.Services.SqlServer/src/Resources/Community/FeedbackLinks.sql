-- The objects that feedback is linked to (FeedbackLinkQueryBuilder): one row per feedback link whose object exists,
-- with the object, its parent (the table of a column or trigger, the report of a report column, the glossary of an
-- entry, the domain of an area) and its container (database). The caller appends a WHERE on object_id and
-- object_type, or on feedback_id. {@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}
-- and {@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES} are replaced by the quoted types kept in those tables.
SELECT links.*
FROM (
    SELECT fl.feedback_id, fl.object_type, fl.object_id,
        COALESCE(t.name, pr.name, r.name, c.name, tr.name, gt.title, l.name, d.name, dm.title, a.title) AS name,
        COALESCE(t.title, pr.title, r.title, c.title, gt.title, l.title, d.title, dm.title, a.title) AS title,
        COALESCE(t.source, pr.source, r.source, c.source, tr.source, gt.source) AS source,
        COALESCE(t.status, pr.status, r.status, c.status, tr.status) AS status,
        COALESCE(t.subtype, pr.subtype, r.subtype, c.sub_type, tr.subtype, d.type, dm.type) AS subtype,
        c.path,
        COALESCE(t."schema", pr."schema", r."schema") AS "schema",
        COALESCE(pt.table_id, pr2.report_id, g.database_id, ad.domain_id) AS parent_object_id,
        COALESCE(pt.name, pr2.name, g.name, ad.title) AS parent_name,
        COALESCE(pt.title, pr2.title, g.title, ad.title) AS parent_title,
        COALESCE(pt."schema", pr2."schema") AS parent_schema,
        COALESCE(pt.source, pr2.source) AS parent_source,
        COALESCE(pt.status, pr2.status) AS parent_status,
        COALESCE(pt.subtype, pr2.subtype, g.type, ad.type) AS parent_subtype,
        COALESCE(pt.object_type, pr2.object_type,
            CASE WHEN g.database_id IS NOT NULL THEN 'GLOSSARY' WHEN ad.domain_id IS NOT NULL THEN 'DOMAIN' END) AS parent_type,
        CAST(NULL AS INT) AS icon_id,
        COALESCE(t.database_id, pr.database_id, r.database_id, pt.database_id, pr2.database_id, gt.database_id,
            l.database_id, d.database_id) AS container_id
    FROM dbo.feedback_links fl
    LEFT JOIN dbo.tables t ON fl.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND t.table_id = fl.object_id
    LEFT JOIN dbo.procedures pr ON fl.object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND pr.procedure_id = fl.object_id
    LEFT JOIN dbo.reports r ON fl.object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND r.report_id = fl.object_id
    LEFT JOIN dbo.columns c ON fl.object_type = 'COLUMN' AND c.column_id = fl.object_id
    LEFT JOIN dbo.triggers tr ON fl.object_type = 'TRIGGER' AND tr.trigger_id = fl.object_id
    LEFT JOIN dbo.tables pt ON pt.table_id = COALESCE(c.table_id, tr.table_id)
    LEFT JOIN dbo.reports pr2 ON pr2.report_id = c.report_id
    LEFT JOIN dbo.glossary_terms gt ON fl.object_type = 'TERM' AND gt.term_id = fl.object_id
    LEFT JOIN dbo.databases g ON g.database_id = gt.database_id
    LEFT JOIN dbo.lookups l ON fl.object_type = 'LOOKUP' AND l.lookup_id = fl.object_id
    LEFT JOIN dbo.databases d ON fl.object_type IN ('DATABASE', 'REPORTING', 'GLOSSARY') AND d.database_id = fl.object_id
    LEFT JOIN dbo.domains dm ON fl.object_type = 'DOMAIN' AND dm.domain_id = fl.object_id
    LEFT JOIN dbo.areas a ON fl.object_type = 'AREA' AND a.area_id = fl.object_id
    LEFT JOIN dbo.domains ad ON ad.domain_id = a.domain_id
    WHERE COALESCE(t.table_id, pr.procedure_id, r.report_id, c.column_id, tr.trigger_id, gt.term_id, l.lookup_id,
        d.database_id, dm.domain_id, a.area_id) IS NOT NULL
) AS links
