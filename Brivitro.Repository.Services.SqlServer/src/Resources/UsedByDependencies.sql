-- The objects that use one object (DependenciesService.GetUsedByDependencies): the dependencies whose referenced
-- side is @referenced_server/@referenced_database/@referenced_schema/@referenced_name (empty string = none) and,
-- when given, @referenced_type. Each referencing object is matched to its documented table or program where the
-- user @user_id may view it; an unmatched one comes without object_id (shown as unresolved).
-- {@TABLE_TYPES_PARAMETER} and {@PROCEDURE_TYPES_PARAMETER} are replaced by quoted type lists before running.
SELECT d.referencing_type AS type,
    COALESCE(t.subtype, p.subtype) AS object_subtype,
    d.referencing_schema AS "schema",
    d.referencing_name AS name,
    d.referencing_database AS "database",
    d.referencing_server AS server,
    COALESCE(db.database_id, 0) AS database_id,
    COALESCE(t.object_type, p.object_type) AS object_type,
    db.show_schema_override,
    COALESCE(db.show_schema, 'false') AS show_schema,
    COALESCE(t.title, p.title) AS object_title,
    COALESCE(t.table_id, p.procedure_id) AS object_id,
    COALESCE(t.source, p.source) AS object_source,
    COALESCE(t.status, p.status) AS object_status,
    d.source,
    CAST(0 AS BIT) AS has_children,
    CAST(NULL AS VARCHAR(50)) AS pk_cardinality,
    CAST(NULL AS VARCHAR(50)) AS fk_cardinality,
    db.title AS database_title,
    d.status,
    db.multiple_schemas AS multiple_schema,
    db.type AS database_type
FROM dbo.dependencies d
LEFT JOIN dbo.databases db
    ON LOWER(db.host) = LOWER(d.referencing_server) AND db.name = d.referencing_database
LEFT JOIN dbo.tables t
    ON d.referencing_type IN ({@TABLE_TYPES_PARAMETER})
    AND t.database_id = db.database_id AND t.name = d.referencing_name
    AND COALESCE(t."schema", '') = COALESCE(d.referencing_schema, '')
    AND EXISTS (SELECT 1 FROM dbo.permissions_tables_v v WHERE v.object_id = t.table_id AND v.user_id = @user_id)
LEFT JOIN dbo.procedures p
    ON d.referencing_type IN ({@PROCEDURE_TYPES_PARAMETER})
    AND p.database_id = db.database_id AND p.name = d.referencing_name
    AND COALESCE(p."schema", '') = COALESCE(d.referencing_schema, '')
    AND EXISTS (SELECT 1 FROM dbo.permissions_procedures_v v WHERE v.object_id = p.procedure_id AND v.user_id = @user_id)
WHERE LOWER(COALESCE(d.referenced_server, '')) = LOWER(@referenced_server)
    AND COALESCE(d.referenced_database, '') = @referenced_database
    AND COALESCE(d.referenced_schema, '') = @referenced_schema
    AND d.referenced_name = @referenced_name
    AND (@referenced_type IN ('', '''''') OR d.referenced_type = @referenced_type)
    AND COALESCE(d.status, '') <> 'D'
