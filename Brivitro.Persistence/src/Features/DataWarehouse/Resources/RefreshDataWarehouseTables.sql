-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_tables: each table (or view ...) with its data source, status, whether it has a description, and its columns.
DELETE FROM dbo.dwh_tables;
INSERT INTO dbo.dwh_tables (table_id, database_id, object_type, status, is_described, columns_count)
SELECT t.table_id, t.database_id, t.object_type, t.status,
    CASE WHEN COALESCE(t.description, '') <> '' THEN 1 ELSE 0 END,
    (SELECT COUNT(*) FROM dbo.columns c WHERE c.table_id = t.table_id)
FROM dbo.tables t;
