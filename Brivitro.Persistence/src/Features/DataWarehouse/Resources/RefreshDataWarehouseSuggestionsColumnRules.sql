-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_suggestions_column_rules: per rule, how many columns it is suggested for (dwh_suggestions_column_rules_details,
-- refreshed before).
DELETE FROM dbo.dwh_suggestions_column_rules;
INSERT INTO dbo.dwh_suggestions_column_rules (rule_id, rule_name, columns_count)
SELECT rd.rule_id, rd.name, COUNT(*)
FROM dbo.dwh_suggestions_column_rules_details s
INNER JOIN dbo.dq_rule_definitions rd ON rd.rule_id = s.rule_id
GROUP BY rd.rule_id, rd.name;
