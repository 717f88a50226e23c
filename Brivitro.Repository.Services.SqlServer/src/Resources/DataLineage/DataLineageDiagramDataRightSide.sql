-- Data lineage, one hop downstream of one object (DataLineageLazyDataService): for each process of
-- @CUSTOM_PARAMETER_PROCESSORS_ID (processes that read the object or that it runs) the processor row, the
-- own IN flow of the object and the OUT flows of the process. Rows of DataLineageDiagramDataResult.
-- Parameters: @object_id, @object_type, @user_id (only objects the user may view are returned).
SELECT r.object_id, r.object_class, r.type, r.direction, r.process_id,
    o.name, d.title AS database_title, o.database_id, COALESCE(o.source, 'DBMS') AS source, o."schema", o.title,
    o.subtype AS object_type, d.show_schema, d.show_schema_override,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.data_flows x
                           WHERE x.object_id = r.object_id AND x.object_type = r.object_class AND x.direction = 'OUT')
              OR EXISTS (SELECT 1 FROM dbo.data_processes xp
                         INNER JOIN dbo.data_flows x ON x.process_id = xp.process_id AND x.direction = 'IN'
                         WHERE xp.processor_id = r.object_id AND xp.processor_type = r.object_class)
         THEN 1 ELSE 0 END AS BIT) AS has_infow_process,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.data_flows x
                           WHERE x.object_id = r.object_id AND x.object_type = r.object_class AND x.direction = 'IN')
              OR EXISTS (SELECT 1 FROM dbo.data_processes xp
                         INNER JOIN dbo.data_flows x ON x.process_id = xp.process_id AND x.direction = 'OUT'
                         WHERE xp.processor_id = r.object_id AND xp.processor_type = r.object_class)
         THEN 1 ELSE 0 END AS BIT) AS has_outflow_process,
    d.type AS database_type, d.class AS database_class
FROM (
    SELECT p.processor_id AS object_id, p.processor_type AS object_class, 'PROCESSOR' AS type,
        CAST(NULL AS VARCHAR(10)) AS direction, p.process_id
    FROM dbo.data_processes p
    WHERE p.process_id IN (@CUSTOM_PARAMETER_PROCESSORS_ID)
    UNION ALL
    SELECT f.object_id, f.object_type, 'DATA_FLOW', f.direction, f.process_id
    FROM dbo.data_flows f
    WHERE f.process_id IN (@CUSTOM_PARAMETER_PROCESSORS_ID)
        AND (f.direction = 'OUT' OR (f.direction = 'IN' AND f.object_id = @object_id AND f.object_type = @object_type))
) r
INNER JOIN (
    SELECT t.table_id AS id, t.object_type AS class, t.subtype, t.name, t."schema", t.title, t.source, t.database_id
    FROM dbo.tables t
    WHERE t.table_id IN (SELECT pv.object_id FROM dbo.permissions_tables_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT pr.procedure_id, pr.object_type, pr.subtype, pr.name, pr."schema", pr.title, pr.source, pr.database_id
    FROM dbo.procedures pr
    WHERE pr.procedure_id IN (SELECT pv.object_id FROM dbo.permissions_procedures_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT rp.report_id, rp.object_type, rp.subtype, rp.name, rp."schema", rp.title, rp.source, rp.database_id
    FROM dbo.reports rp
    WHERE rp.report_id IN (SELECT pv.object_id FROM dbo.permissions_reports_v pv WHERE pv.user_id = @user_id)
) o ON o.id = r.object_id AND o.class = r.object_class
INNER JOIN dbo.databases d ON d.database_id = o.database_id
