-- Data lineage of a domain with its nested areas (DataLineageService): the data assets linked to domain
-- @domain_id or to one of the areas {@CUSTOM_PARAMETER_AREAS_ID} that take part in a data flow, as object or
-- as processor; they are the roots the lineage walk starts from.
SELECT DISTINCT l.class, l.id
FROM (
    SELECT dl.object_type AS class, dl.object_id AS id
    FROM dbo.domain_links dl
    WHERE dl.domain_id = @domain_id
    UNION ALL
    SELECT al.object_type, al.object_id
    FROM dbo.area_links al
    WHERE al.area_id IN ({@CUSTOM_PARAMETER_AREAS_ID})
) l
WHERE l.class IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
    AND (EXISTS (SELECT 1 FROM dbo.data_flows f WHERE f.object_id = l.id AND f.object_type = l.class)
        OR EXISTS (SELECT 1 FROM dbo.data_processes p WHERE p.processor_id = l.id AND p.processor_type = l.class))
