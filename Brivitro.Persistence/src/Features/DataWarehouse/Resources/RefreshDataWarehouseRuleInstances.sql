-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_rule_instances: each data-quality rule instance with the status and start of its latest run.
DELETE FROM dbo.dwh_rule_instances;
INSERT INTO dbo.dwh_rule_instances (rule_instance_id, rule_id, database_id, table_id, column_id, enabled, severity, last_status, last_run_date)
SELECT ri.rule_instance_id, ri.rule_id, ri.database_id, ri.table_id, ri.column_id,
    CASE WHEN ri.enabled IS NULL OR CAST(ri.enabled AS INT) = 1 THEN 1 ELSE 0 END, ri.severity, run.status, run.start_date
FROM dbo.dq_rule_instances ri
LEFT JOIN dbo.dq_rule_runs run ON run.rule_instance_id = ri.rule_instance_id
    AND run.start_date = (SELECT MAX(r2.start_date) FROM dbo.dq_rule_runs r2 WHERE r2.rule_instance_id = ri.rule_instance_id);
