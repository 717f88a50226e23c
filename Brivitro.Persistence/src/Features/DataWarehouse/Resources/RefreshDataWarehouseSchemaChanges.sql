-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_schema_changes: the schema changes per day and data source, by kind of object and operation
-- (from dwh_databases_updates and dwh_databases_updates_steps, refreshed before).
DELETE FROM dbo.dwh_schema_changes;
INSERT INTO dbo.dwh_schema_changes (date_id, database_id, object_kind, operation, changes_count)
SELECT u.date_id, u.database_id, s.object_kind, s.operation, SUM(s.changes_count)
FROM dbo.dwh_databases_updates_steps s
INNER JOIN dbo.dwh_databases_updates u ON u.update_id = s.update_id
GROUP BY u.date_id, u.database_id, s.object_kind, s.operation;
