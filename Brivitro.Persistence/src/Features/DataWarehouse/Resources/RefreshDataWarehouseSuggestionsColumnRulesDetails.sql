-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_suggestions_column_rules_details: data-quality rules that could check a column: each active table column
-- and each column rule (object_type COLUMN) made for its data type (data_types names it, or names none),
-- where the column has no instance of that rule yet.
DELETE FROM dbo.dwh_suggestions_column_rules_details;
INSERT INTO dbo.dwh_suggestions_column_rules_details (column_id, rule_id, database_id)
SELECT c.column_id, rd.rule_id, t.database_id
FROM dbo.columns c
INNER JOIN dbo.tables t ON t.table_id = c.table_id
INNER JOIN dbo.dq_rule_definitions rd ON UPPER(rd.object_type) = 'COLUMN'
    AND (COALESCE(rd.data_types, '') = ''
        OR (COALESCE(c.datatype, '') <> '' AND LOWER(rd.data_types) LIKE CONCAT('%', LOWER(c.datatype), '%')))
WHERE c.status = 'A'
    AND NOT EXISTS (SELECT 1 FROM dbo.dq_rule_instances ri WHERE ri.column_id = c.column_id AND ri.rule_id = rd.rule_id);
