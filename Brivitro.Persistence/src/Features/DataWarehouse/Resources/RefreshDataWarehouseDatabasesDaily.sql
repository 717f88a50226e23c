-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_databases_daily: today's copy of dwh_databases (refreshed just before), kept one row per day and data source.
DELETE FROM dbo.dwh_databases_daily
WHERE date_id = CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT);
INSERT INTO dbo.dwh_databases_daily (date_id, database_id, tables_count, columns_count)
SELECT CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT), database_id, tables_count, columns_count
FROM dbo.dwh_databases;
