-- Column level data lineage (BaseColumnDataLineageQueryService): every column-to-column flow with its inflow and
-- outflow object (the data flows it joins), their databases and the processor of the process; the callers
-- filter the rows by object. Rows of ColumnDataLineageResult. A column end is a column (COLUMN) or a program
-- parameter (PARAMETER). Parameter: @user_id (both objects must be ones the user may view).
SELECT io.class AS inflow_object_type, oo.class AS outflow_object_type,
    io.id AS inflow_object_id, oo.id AS outflow_object_id,
    cf.inflow_column_id, cf.outflow_column_id,
    oo.database_id AS outflow_database_id, io.database_id AS inflow_database_id,
    p.processor_id, p.processor_type,
    cf.inflow_column_type, cf.outflow_column_type,
    COALESCE(ic.title, ip.name) AS inflow_column_title,
    COALESCE(ic.name, ip.name) AS inflow_column_name,
    io.subtype AS inflow_object_subtype, io.name AS inflow_object_name, io."schema" AS inflow_object_schema,
    idb.show_schema AS inflow_object_show_schema, idb.show_schema_override AS inflow_object_show_schema_override,
    COALESCE(oc.title, op.name) AS outflow_column_title,
    COALESCE(oc.name, op.name) AS outflow_column_name,
    oo.subtype AS outflow_object_subtype, oo.name AS outflow_object_name, oo."schema" AS outflow_object_schema,
    odb.show_schema AS outflow_object_show_schema, odb.show_schema_override AS outflow_object_show_schema_override,
    idb.title AS inflow_database_title, idb.type AS inflow_database_type,
    odb.title AS outflow_database_title, odb.type AS outflow_database_type,
    cf.status
FROM dbo.data_columns_flows cf
INNER JOIN dbo.data_flows fi ON fi.flow_id = cf.inflow_flow_id
INNER JOIN dbo.data_flows fo ON fo.flow_id = cf.outflow_flow_id
INNER JOIN dbo.data_processes p ON p.process_id = fo.process_id
INNER JOIN (
    SELECT t.table_id AS id, t.object_type AS class, t.subtype, t.name, t."schema", t.database_id
    FROM dbo.tables t
    WHERE t.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
        AND t.table_id IN (SELECT pv.object_id FROM dbo.permissions_tables_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT pr.procedure_id, pr.object_type, pr.subtype, pr.name, pr."schema", pr.database_id
    FROM dbo.procedures pr
    WHERE pr.object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
        AND pr.procedure_id IN (SELECT pv.object_id FROM dbo.permissions_procedures_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT rp.report_id, rp.object_type, rp.subtype, rp.name, rp."schema", rp.database_id
    FROM dbo.reports rp
    WHERE rp.object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
        AND rp.report_id IN (SELECT pv.object_id FROM dbo.permissions_reports_v pv WHERE pv.user_id = @user_id)
) io ON io.id = fi.object_id AND io.class = fi.object_type
INNER JOIN (
    SELECT t.table_id AS id, t.object_type AS class, t.subtype, t.name, t."schema", t.database_id
    FROM dbo.tables t
    WHERE t.object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
        AND t.table_id IN (SELECT pv.object_id FROM dbo.permissions_tables_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT pr.procedure_id, pr.object_type, pr.subtype, pr.name, pr."schema", pr.database_id
    FROM dbo.procedures pr
    WHERE pr.object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
        AND pr.procedure_id IN (SELECT pv.object_id FROM dbo.permissions_procedures_v pv WHERE pv.user_id = @user_id)
    UNION ALL
    SELECT rp.report_id, rp.object_type, rp.subtype, rp.name, rp."schema", rp.database_id
    FROM dbo.reports rp
    WHERE rp.object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
        AND rp.report_id IN (SELECT pv.object_id FROM dbo.permissions_reports_v pv WHERE pv.user_id = @user_id)
) oo ON oo.id = fo.object_id AND oo.class = fo.object_type
INNER JOIN dbo.databases idb ON idb.database_id = io.database_id
INNER JOIN dbo.databases odb ON odb.database_id = oo.database_id
LEFT JOIN dbo.columns ic ON ic.column_id = cf.inflow_column_id AND COALESCE(cf.inflow_column_type, 'COLUMN') <> 'PARAMETER'
LEFT JOIN dbo.parameters ip ON ip.parameter_id = cf.inflow_column_id AND cf.inflow_column_type = 'PARAMETER'
LEFT JOIN dbo.columns oc ON oc.column_id = cf.outflow_column_id AND COALESCE(cf.outflow_column_type, 'COLUMN') <> 'PARAMETER'
LEFT JOIN dbo.parameters op ON op.parameter_id = cf.outflow_column_id AND cf.outflow_column_type = 'PARAMETER'
