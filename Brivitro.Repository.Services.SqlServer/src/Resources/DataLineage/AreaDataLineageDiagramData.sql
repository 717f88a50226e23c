-- Data lineage of an area and its nested areas (DataLineageService): the data assets linked to one of the areas
-- {@CUSTOM_PARAMETER_AREAS_ID} that take part in a data flow, as object or as processor; they are the roots
-- the lineage walk starts from. No parameters: the area ids are in the text.
SELECT DISTINCT l.object_type AS class, l.object_id AS id
FROM dbo.area_links l
WHERE l.area_id IN ({@CUSTOM_PARAMETER_AREAS_ID})
    AND l.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}, {@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
    AND (EXISTS (SELECT 1 FROM dbo.data_flows f WHERE f.object_id = l.object_id AND f.object_type = l.object_type)
        OR EXISTS (SELECT 1 FROM dbo.data_processes p WHERE p.processor_id = l.object_id AND p.processor_type = l.object_type))
