-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): the repository table "dependencies" (key
-- dependency_id, as Brivitro.Data.Sql.Base's synchronization writes it) that the Dependencies scripts of Brivitro.Repository.Services.SqlServer read; not in the EF model.
CREATE TABLE IF NOT EXISTS dbo.dependencies (dependency_id serial PRIMARY KEY,
    referencing_server text NULL, referencing_database text NULL, referencing_schema text NULL, referencing_name text NULL, referencing_type text NULL,
    referenced_server text NULL, referenced_database text NULL, referenced_schema text NULL, referenced_name text NULL, referenced_type text NULL,
    is_caller_dependent text NULL, is_ambiguous text NULL, dependency_type text NULL, description text NULL, source text NULL, status text NULL,
    creation_date timestamp NULL, created_by text NULL, last_modification_date timestamp NULL, modified_by text NULL);
