-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_databases_updates_steps: the changes each schema update made, counted by kind of object and operation.
DELETE FROM dbo.dwh_databases_updates_steps;
INSERT INTO dbo.dwh_databases_updates_steps (update_id, object_kind, operation, changes_count)
SELECT update_id, 'TABLE', operation, COUNT(*) FROM dbo.tables_changes WHERE update_id IS NOT NULL GROUP BY update_id, operation
UNION ALL
SELECT update_id, 'COLUMN', operation, COUNT(*) FROM dbo.columns_changes GROUP BY update_id, operation;
