-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_columns: each column of a table or report with its data source, status and whether it has a description.
DELETE FROM dbo.dwh_columns;
INSERT INTO dbo.dwh_columns (column_id, database_id, table_id, report_id, status, is_described)
SELECT c.column_id, COALESCE(t.database_id, r.database_id), c.table_id, c.report_id, c.status,
    CASE WHEN COALESCE(c.description, '') <> '' THEN 1 ELSE 0 END
FROM dbo.columns c
LEFT JOIN dbo.tables t ON t.table_id = c.table_id
LEFT JOIN dbo.reports r ON r.report_id = c.report_id
WHERE t.table_id IS NOT NULL OR r.report_id IS NOT NULL;
