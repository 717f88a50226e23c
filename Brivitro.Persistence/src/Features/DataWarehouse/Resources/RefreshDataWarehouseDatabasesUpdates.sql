-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- First the date dimension dwh_dates, which the later scripts key their rows by (date_id yyyymmdd, month_label
-- yyyy-mm): each day with a log-in (for dwh_user_sessions_v), with a schema update, and today, that it lacks.
INSERT INTO dbo.dwh_dates (date_id, date, month_label)
SELECT DISTINCT CAST(REPLACE(CAST(d.day_date AS CHAR(10)), '-', '') AS INT), d.day_date, SUBSTRING(CAST(d.day_date AS CHAR(10)), 1, 7)
FROM (SELECT CAST(creation_date AS DATE) AS day_date FROM dbo.sessions
    UNION SELECT CAST(COALESCE(datetime, creation_date) AS DATE) FROM dbo.schema_updates
    UNION SELECT CAST(CURRENT_TIMESTAMP AS DATE)) d
WHERE NOT EXISTS (SELECT 1 FROM dbo.dwh_dates x WHERE CAST(x.date AS DATE) = d.day_date);

-- dwh_databases_updates: each schema update (import) of a database, with its day.
DELETE FROM dbo.dwh_databases_updates;
INSERT INTO dbo.dwh_databases_updates (update_id, database_id, date_id)
SELECT update_id, database_id, CAST(REPLACE(CAST(CAST(COALESCE(datetime, creation_date) AS DATE) AS CHAR(10)), '-', '') AS INT)
FROM dbo.schema_updates;
