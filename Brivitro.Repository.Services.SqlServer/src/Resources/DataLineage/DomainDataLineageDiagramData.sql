-- Data lineage of a domain (DataLineageService): the data assets linked to domain @domain_id that take part in a
-- data flow, as object or as processor; they are the roots the lineage walk starts from.
SELECT DISTINCT l.object_type AS class, l.object_id AS id
FROM dbo.domain_links l
WHERE l.domain_id = @domain_id
    AND l.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
    AND (EXISTS (SELECT 1 FROM dbo.data_flows f WHERE f.object_id = l.object_id AND f.object_type = l.object_type)
        OR EXISTS (SELECT 1 FROM dbo.data_processes p WHERE p.processor_id = l.object_id AND p.processor_type = l.object_type))
