-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_databases: each data source with its number of tables and of their columns.
DELETE FROM dbo.dwh_databases;
INSERT INTO dbo.dwh_databases (database_id, title, type, tables_count, columns_count)
SELECT d.database_id, d.title, d.type,
    (SELECT COUNT(*) FROM dbo.tables t WHERE t.database_id = d.database_id),
    (SELECT COUNT(*) FROM dbo.columns c INNER JOIN dbo.tables t ON t.table_id = c.table_id WHERE t.database_id = d.database_id)
FROM dbo.databases d;
