-- Stand-in for SQL Server's built-in functions that the code's SQL calls, on PostgreSQL (the SQL Server
-- stand-in, see start.sh): computed from PostgreSQL's own roles, privileges and clock, in schema dbo
-- (the search path of every stand-in connection). Run by start.sh into the repository database.
--
-- Logins are PostgreSQL login roles; server role sysadmin is a superuser, securityadmin a role with
-- CREATEROLE, dbcreator one with CREATEDB; db_owner is the owner of the database (or a superuser);
-- other database roles are PostgreSQL roles. Results are int 1/0, NULL for an unknown role or login.

-- As on SQL Server, every login may call the built-in functions: schema dbo is open to all (its tables keep
-- their own grants).
GRANT USAGE ON SCHEMA dbo TO PUBLIC;

-- GETDATE(): the server's local date and time of the statement, as timestamp without time zone.
CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp
LANGUAGE sql STABLE AS $$ SELECT statement_timestamp()::timestamp $$;

-- ISNULL(value, replacement).
CREATE OR REPLACE FUNCTION dbo.isnull(value anycompatible, replacement anycompatible) RETURNS anycompatible
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(value, replacement) $$;

-- DB_NAME([database_id]), DB_ID([database_name]).
CREATE OR REPLACE FUNCTION dbo.db_name(database_id int DEFAULT NULL) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN database_id IS NULL THEN current_database()::text
                ELSE (SELECT datname::text FROM pg_database WHERE oid = database_id::oid) END
$$;

CREATE OR REPLACE FUNCTION dbo.db_id(database_name text DEFAULT NULL) RETURNS int
LANGUAGE sql STABLE AS $$
    SELECT oid::int FROM pg_database WHERE datname = coalesce(database_name, current_database())
$$;

-- IS_SRVROLEMEMBER(role [, login]): login defaults to the session's login.
CREATE OR REPLACE FUNCTION dbo.is_srvrolemember(role_name text, login_name text DEFAULT NULL) RETURNS int
LANGUAGE sql STABLE AS $$
    SELECT CASE
        WHEN r.rolname IS NULL THEN NULL
        WHEN lower(role_name) = 'public' THEN 1
        WHEN lower(role_name) = 'sysadmin' THEN r.rolsuper::int
        WHEN lower(role_name) = 'securityadmin' THEN (r.rolsuper OR r.rolcreaterole)::int
        WHEN lower(role_name) = 'dbcreator' THEN (r.rolsuper OR r.rolcreatedb)::int
        WHEN lower(role_name) IN ('serveradmin', 'setupadmin', 'processadmin', 'diskadmin', 'bulkadmin') THEN r.rolsuper::int
        ELSE NULL END
    FROM (SELECT 1) AS one
    LEFT JOIN pg_roles AS r ON r.rolname = coalesce(login_name, session_user::text)
$$;

-- IS_ROLEMEMBER(role [, principal]): principal defaults to the current user.
CREATE OR REPLACE FUNCTION dbo.is_rolemember(role_name text, principal_name text DEFAULT NULL) RETURNS int
LANGUAGE sql STABLE AS $$
    SELECT CASE
        WHEN p.rolname IS NULL THEN NULL
        WHEN lower(role_name) = 'public' THEN 1
        WHEN lower(role_name) = 'db_owner' THEN (p.rolsuper OR p.oid = d.datdba)::int
        WHEN NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = role_name) THEN NULL
        ELSE pg_has_role(p.oid, role_name, 'MEMBER')::int END
    FROM (SELECT 1) AS one
    LEFT JOIN pg_roles AS p ON p.rolname = coalesce(principal_name, current_user::text)
    JOIN pg_database AS d ON d.datname = current_database()
$$;

-- IS_MEMBER(role): the current user's membership.
CREATE OR REPLACE FUNCTION dbo.is_member(role_name text) RETURNS int
LANGUAGE sql STABLE AS $$ SELECT dbo.is_rolemember(role_name, current_user::text) $$;

-- HAS_PERMS_BY_NAME(securable, securable_class, permission) for the current user: server
-- permissions (class NULL or SERVER), database permissions (class DATABASE) and table, view and
-- procedure permissions (class OBJECT, securable like 'dbo.licenses'). NULL for what has no
-- counterpart here.
CREATE OR REPLACE FUNCTION dbo.has_perms_by_name(securable text, securable_class text, permission text) RETURNS int
LANGUAGE plpgsql STABLE AS $$
DECLARE
    me pg_roles;
    owner_or_super boolean;
    object_name text := replace(replace(securable, '[', ''), ']', '');
    perm text := upper(trim(permission));
BEGIN
    SELECT * INTO me FROM pg_roles WHERE rolname = current_user;
    SELECT me.rolsuper OR me.oid = datdba INTO owner_or_super
        FROM pg_database WHERE datname = coalesce(CASE WHEN upper(securable_class) = 'DATABASE' THEN securable END, current_database());
    IF securable_class IS NULL OR upper(securable_class) = 'SERVER' THEN
        RETURN CASE
            WHEN perm IN ('ALTER ANY LOGIN', 'ALTER ANY SERVER ROLE') THEN (me.rolsuper OR me.rolcreaterole)::int
            WHEN perm IN ('CREATE ANY DATABASE', 'ALTER ANY DATABASE') THEN (me.rolsuper OR me.rolcreatedb)::int
            WHEN perm = 'VIEW SERVER STATE' THEN (me.rolsuper OR pg_has_role(me.oid, 'pg_read_all_stats', 'MEMBER'))::int
            WHEN perm IN ('CONTROL SERVER', 'ALTER SETTINGS', 'SHUTDOWN', 'ALTER ANY CONNECTION') THEN me.rolsuper::int
            ELSE NULL END;
    ELSIF upper(securable_class) = 'DATABASE' THEN
        IF owner_or_super IS NULL THEN
            RETURN NULL;
        END IF;
        RETURN CASE
            WHEN perm = 'CONNECT' THEN has_database_privilege(coalesce(securable, current_database()), 'CONNECT')::int
            WHEN perm IN ('CREATE TABLE', 'CREATE VIEW', 'CREATE PROCEDURE', 'CREATE FUNCTION') THEN
                (owner_or_super OR has_schema_privilege('dbo', 'CREATE'))::int
            WHEN perm = 'CREATE SCHEMA' THEN has_database_privilege(coalesce(securable, current_database()), 'CREATE')::int
            WHEN perm IN ('ALTER ANY USER', 'ALTER ANY ROLE') THEN (owner_or_super OR me.rolcreaterole)::int
            WHEN perm IN ('CONTROL', 'ALTER', 'ALTER ANY SCHEMA', 'SELECT', 'INSERT', 'UPDATE', 'DELETE', 'EXECUTE') THEN owner_or_super::int
            ELSE NULL END;
    ELSIF upper(securable_class) = 'OBJECT' THEN
        IF perm = 'EXECUTE' THEN
            RETURN (SELECT bool_or(has_function_privilege(p.oid, 'EXECUTE'))::int
                    FROM pg_proc AS p JOIN pg_namespace AS n ON n.oid = p.pronamespace
                    WHERE p.proname = lower(split_part(object_name, '.', CASE WHEN object_name LIKE '%.%' THEN 2 ELSE 1 END))
                      AND (object_name NOT LIKE '%.%' OR n.nspname = lower(split_part(object_name, '.', 1))));
        ELSIF perm IN ('SELECT', 'INSERT', 'UPDATE', 'DELETE', 'REFERENCES') THEN
            IF to_regclass(object_name) IS NULL THEN
                RETURN NULL;
            END IF;
            RETURN has_table_privilege(to_regclass(object_name), perm)::int;
        ELSIF perm IN ('CONTROL', 'ALTER') THEN
            IF to_regclass(object_name) IS NULL THEN
                RETURN NULL;
            END IF;
            RETURN (me.rolsuper OR pg_has_role((SELECT relowner FROM pg_class WHERE oid = to_regclass(object_name)), 'MEMBER'))::int;
        END IF;
        RETURN NULL;
    END IF;
    RETURN NULL;
END
$$;
