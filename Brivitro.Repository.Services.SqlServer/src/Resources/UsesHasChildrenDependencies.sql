-- Whether an object uses anything (DependenciesService.GetUsesDependencies, one row per dependency): the
-- dependencies whose referencing side is the given object.
-- An empty type (empty, or the two quote characters that the caller sends for none) matches any type.
SELECT d.dependency_id AS result
FROM dbo.dependencies d
WHERE LOWER(COALESCE(d.referencing_server, '')) = LOWER(@referencing_server)
    AND COALESCE(d.referencing_database, '') = @referencing_database
    AND COALESCE(d.referencing_schema, '') = @referencing_schema
    AND d.referencing_name = @referencing_name
    AND (@referencing_type IN ('', '''''') OR d.referencing_type = @referencing_type)
    AND COALESCE(d.status, '') <> 'D'
