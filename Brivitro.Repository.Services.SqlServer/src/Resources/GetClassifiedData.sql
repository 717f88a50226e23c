-- The documented columns of data sources with their custom fields (DataClassificationService): one row per column
-- of a table, view ... that the user @user_id may view (or every column with @global_view), with its table and
-- database and the values of its custom fields field1 .. field100. The caller filters by the classificator
-- fields (over the model's values and categories of each column), sorts and pages.
SELECT c.column_id, c.name, c.title, c.description, c.ordinal_position, COALESCE(c.sort, 0) AS sort,
    c.source, c.status, c.datatype, c.data_length,
    c.nullable,
    c.default_value, COALESCE(c.is_identity, 'false') AS is_identity, COALESCE(c.is_computed, 'false') AS is_computed,
    c.computed_formula, c.creation_date, c.last_modification_date, c.created_by, c.modified_by,
    t.table_id, t.name AS table_name, t.title AS table_title, t."schema" AS table_schema, t.object_type AS table_object_type,
    t.subtype AS table_subtype, t.source AS table_source,
    d.database_id, d.title AS database_title, d.type AS database_type, d.class AS database_class,
    c.field1, c.field2, c.field3, c.field4, c.field5, c.field6, c.field7, c.field8, c.field9, c.field10,
    c.field11, c.field12, c.field13, c.field14, c.field15, c.field16, c.field17, c.field18, c.field19, c.field20,
    c.field21, c.field22, c.field23, c.field24, c.field25, c.field26, c.field27, c.field28, c.field29, c.field30,
    c.field31, c.field32, c.field33, c.field34, c.field35, c.field36, c.field37, c.field38, c.field39, c.field40,
    c.field41, c.field42, c.field43, c.field44, c.field45, c.field46, c.field47, c.field48, c.field49, c.field50,
    c.field51, c.field52, c.field53, c.field54, c.field55, c.field56, c.field57, c.field58, c.field59, c.field60,
    c.field61, c.field62, c.field63, c.field64, c.field65, c.field66, c.field67, c.field68, c.field69, c.field70,
    c.field71, c.field72, c.field73, c.field74, c.field75, c.field76, c.field77, c.field78, c.field79, c.field80,
    c.field81, c.field82, c.field83, c.field84, c.field85, c.field86, c.field87, c.field88, c.field89, c.field90,
    c.field91, c.field92, c.field93, c.field94, c.field95, c.field96, c.field97, c.field98, c.field99, c.field100
FROM dbo.columns c
INNER JOIN dbo.tables t ON t.table_id = c.table_id
INNER JOIN dbo.databases d ON d.database_id = t.database_id
WHERE c.report_id IS NULL
    AND (CAST(@global_view AS INT) = 1
        OR EXISTS (SELECT 1 FROM dbo.permissions_columns_v p WHERE p.object_id = c.column_id AND p.user_id = @user_id))
