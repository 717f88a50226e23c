-- The objects of notifications (NotificationsLinkProvider): one row per notification, with its object, the parent
-- of the object (the table of a column or trigger, the report of a report column, the glossary of an entry, the
-- domain of an area), its container (database) and has_permission: whether the notified user may view the object.
-- The caller keeps the notifications it asked for.
SELECT n.notification_id,
    n.object_id,
    n.object_type,
    COALESCE(t.name, pr.name, r.name, c.name, tr.name, gt.title, l.name, d.name, dm.title, a.title) AS name,
    COALESCE(t.title, pr.title, r.title, c.title, gt.title, l.title, d.title, dm.title, a.title) AS title,
    COALESCE(t.subtype, pr.subtype, r.subtype, c.sub_type, tr.subtype, d.type, dm.type) AS subtype,
    COALESCE(t.status, pr.status, r.status, c.status, tr.status) AS status,
    COALESCE(t.source, pr.source, r.source, c.source, tr.source, gt.source) AS source,
    COALESCE(pt.table_id, pr2.report_id, g.database_id, ad.domain_id) AS parent_object_id,
    COALESCE(pt.name, pr2.name, g.name, ad.title) AS parent_name,
    COALESCE(pt.title, pr2.title, g.title, ad.title) AS parent_title,
    COALESCE(pt.object_type, pr2.object_type,
        CASE WHEN g.database_id IS NOT NULL THEN 'GLOSSARY' WHEN ad.domain_id IS NOT NULL THEN 'DOMAIN' END) AS parent_type,
    COALESCE(pt.subtype, pr2.subtype, g.type, ad.type) AS parent_subtype,
    COALESCE(pt.status, pr2.status) AS parent_status,
    COALESCE(pt.source, pr2.source) AS parent_source,
    CAST(NULL AS INT) AS icon_id,
    COALESCE(t.database_id, pr.database_id, r.database_id, pt.database_id, pr2.database_id, gt.database_id,
        l.database_id, d.database_id) AS container_id,
    CASE
        WHEN dm.domain_id IS NOT NULL AND EXISTS (SELECT 1 FROM dbo.cache_permissions_domains_full p
            WHERE p.object_id = dm.domain_id AND p.user_id = n.notified_user_id AND p.documentation_view = 1) THEN CAST(1 AS BIT)
        WHEN a.area_id IS NOT NULL AND EXISTS (SELECT 1 FROM dbo.permissions_areas_full_v p
            WHERE p.object_id = a.area_id AND p.user_id = n.notified_user_id AND p.documentation_view = 1) THEN CAST(1 AS BIT)
        WHEN EXISTS (SELECT 1 FROM dbo.permissions_databases_v p
            WHERE p.object_id = COALESCE(t.database_id, pr.database_id, r.database_id, pt.database_id, pr2.database_id,
                gt.database_id, l.database_id, d.database_id)
                AND p.user_id = n.notified_user_id) THEN CAST(1 AS BIT)
        ELSE CAST(0 AS BIT)
    END AS has_permission
FROM dbo.notifications n
LEFT JOIN dbo.tables t ON t.table_id = n.object_id AND t.object_type = n.object_type
LEFT JOIN dbo.procedures pr ON pr.procedure_id = n.object_id AND pr.object_type = n.object_type
LEFT JOIN dbo.reports r ON r.report_id = n.object_id AND r.object_type = n.object_type
LEFT JOIN dbo.columns c ON n.object_type = 'COLUMN' AND c.column_id = n.object_id
LEFT JOIN dbo.triggers tr ON n.object_type = 'TRIGGER' AND tr.trigger_id = n.object_id
LEFT JOIN dbo.tables pt ON pt.table_id = COALESCE(c.table_id, tr.table_id)
LEFT JOIN dbo.reports pr2 ON pr2.report_id = c.report_id
LEFT JOIN dbo.glossary_terms gt ON n.object_type IN ('TERM', 'GLOSSARY_ENTRY') AND gt.term_id = n.object_id
LEFT JOIN dbo.databases g ON g.database_id = gt.database_id
LEFT JOIN dbo.lookups l ON n.object_type = 'LOOKUP' AND l.lookup_id = n.object_id
LEFT JOIN dbo.databases d ON n.object_type IN ('DATABASE', 'REPORTING', 'GLOSSARY') AND d.database_id = n.object_id
LEFT JOIN dbo.domains dm ON n.object_type = 'DOMAIN' AND dm.domain_id = n.object_id
LEFT JOIN dbo.areas a ON n.object_type = 'AREA' AND a.area_id = n.object_id
LEFT JOIN dbo.domains ad ON ad.domain_id = a.domain_id
