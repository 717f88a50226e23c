-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_databases_types_daily: today's number of data sources of each type (today's rows are replaced).
DELETE FROM dbo.dwh_databases_types_daily
WHERE date_id = CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT);
INSERT INTO dbo.dwh_databases_types_daily (date_id, type, databases_count)
SELECT CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT), type, COUNT(*)
FROM dbo.databases
GROUP BY type;
