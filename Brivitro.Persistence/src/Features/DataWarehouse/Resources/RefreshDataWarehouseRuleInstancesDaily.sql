-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_rule_instances_daily: today's outcome of each rule instance, its latest run of today (today's rows are replaced).
DELETE FROM dbo.dwh_rule_instances_daily
WHERE date_id = CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT);
INSERT INTO dbo.dwh_rule_instances_daily (date_id, rule_instance_id, status, tested_rows, failed_rows)
SELECT CAST(REPLACE(CAST(CAST(CURRENT_TIMESTAMP AS DATE) AS CHAR(10)), '-', '') AS INT), run.rule_instance_id, run.status, run.tested_rows, run.failed_rows
FROM dbo.dq_rule_runs run
WHERE CAST(run.start_date AS DATE) = CAST(CURRENT_TIMESTAMP AS DATE)
    AND run.start_date = (SELECT MAX(r2.start_date) FROM dbo.dq_rule_runs r2 WHERE r2.rule_instance_id = run.rule_instance_id);
