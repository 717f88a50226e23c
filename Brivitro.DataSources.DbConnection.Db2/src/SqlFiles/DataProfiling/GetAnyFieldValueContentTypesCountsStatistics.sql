-- Rows by content: NULL, a value found in one row only (DISTINCT), a value found in several rows (NON DISTINCT).
WITH value_counts AS (
    SELECT {@CUSTOM_PARAMETER_FIELD_NAME} AS field_value, COUNT(*) AS value_count FROM {@CUSTOM_PARAMETER_OBJECT_NAME} GROUP BY {@CUSTOM_PARAMETER_FIELD_NAME}
)
SELECT 'NULL' AS "type", COALESCE(SUM(CASE WHEN field_value IS NULL THEN value_count END), 0) AS "count" FROM value_counts
UNION ALL
SELECT 'DISTINCT', COUNT(CASE WHEN field_value IS NOT NULL AND value_count = 1 THEN 1 END) FROM value_counts
UNION ALL
SELECT 'NON DISTINCT', COALESCE(SUM(CASE WHEN field_value IS NOT NULL AND value_count > 1 THEN value_count END), 0) FROM value_counts
