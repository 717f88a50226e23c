-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): the repository's version row, as the
-- Repository Creator's create script writes it for a new repository (version 10.3.0, stable).
INSERT INTO dbo.version (version, "update", release, stable)
SELECT 10, 3, 0, CAST(1 AS BOOLEAN) WHERE NOT EXISTS (SELECT 1 FROM dbo.version);
