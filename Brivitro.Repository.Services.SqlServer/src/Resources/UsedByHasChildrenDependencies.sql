-- Whether an object is used by anything (DependenciesService.GetUsedByDependencies, one row per dependency): the
-- dependencies whose referenced side is the given object.
-- An empty type (empty, or the two quote characters that the caller sends for none) matches any type.
SELECT d.dependency_id AS result
FROM dbo.dependencies d
WHERE LOWER(COALESCE(d.referenced_server, '')) = LOWER(@referenced_server)
    AND COALESCE(d.referenced_database, '') = @referenced_database
    AND COALESCE(d.referenced_schema, '') = @referenced_schema
    AND d.referenced_name = @referenced_name
    AND (@referenced_type IN ('', '''''') OR d.referenced_type = @referenced_type)
    AND COALESCE(d.status, '') <> 'D'
