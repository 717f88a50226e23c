-- Data lineage of a data source (DataLineageService): the objects of database @database_id that take part in a
-- data flow, as object or as processor; they are the roots the lineage walk starts from.
-- @CUSTOM_PARAMETER_TABLE_PROCESSORS: the quoted table-like type names (tables held in dbo.tables).
SELECT DISTINCT o.class, o.id
FROM (
    SELECT t.object_type AS class, t.table_id AS id
    FROM dbo.tables t
    WHERE t.database_id = @database_id AND t.object_type IN (@CUSTOM_PARAMETER_TABLE_PROCESSORS)
    UNION ALL
    SELECT pr.object_type, pr.procedure_id
    FROM dbo.procedures pr
    WHERE pr.database_id = @database_id
    UNION ALL
    SELECT rp.object_type, rp.report_id
    FROM dbo.reports rp
    WHERE rp.database_id = @database_id
) o
WHERE EXISTS (SELECT 1 FROM dbo.data_flows f WHERE f.object_id = o.id AND f.object_type = o.class)
    OR EXISTS (SELECT 1 FROM dbo.data_processes p WHERE p.processor_id = o.id AND p.processor_type = o.class)
