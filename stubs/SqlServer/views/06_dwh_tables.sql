-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): the data-warehouse tables that the
-- refresh scripts of Brivitro.Persistence (Features/DataWarehouse/Resources/RefreshDataWarehouse*.sql) fill,
-- beside dwh_dates of the EF model. Day keys (date_id) are yyyymmdd, as in dwh_dates; flags are 0/1.
CREATE TABLE IF NOT EXISTS dbo.dwh_domain_assets (domain_id int NOT NULL, area_id int NULL, object_type text NULL, object_id int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_databases_updates (update_id int NOT NULL, database_id int NOT NULL, date_id int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_databases_updates_steps (update_id int NOT NULL, object_kind text NOT NULL, operation text NULL, changes_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_tables (table_id int NOT NULL, database_id int NOT NULL, object_type text NULL, status text NULL, is_described int NOT NULL, columns_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_databases_types_daily (date_id int NOT NULL, type text NULL, databases_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_databases (database_id int NOT NULL, title text NULL, type text NULL, tables_count int NOT NULL, columns_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_databases_daily (date_id int NOT NULL, database_id int NOT NULL, tables_count int NOT NULL, columns_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_catalog_assets (database_id int NOT NULL, object_type text NULL, assets_count int NOT NULL, described_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_columns (column_id int NOT NULL, database_id int NOT NULL, table_id int NULL, report_id int NULL, status text NULL, is_described int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_schema_changes (date_id int NOT NULL, database_id int NOT NULL, object_kind text NOT NULL, operation text NULL, changes_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_suggestions_column_rules_details (column_id int NOT NULL, rule_id int NOT NULL, database_id int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_suggestions_column_rules (rule_id int NOT NULL, rule_name text NULL, columns_count int NOT NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_rule_instances (rule_instance_id int NOT NULL, rule_id int NOT NULL, database_id int NOT NULL, table_id int NOT NULL, column_id int NULL, enabled int NOT NULL, severity int NOT NULL, last_status text NULL, last_run_date timestamp NULL);
CREATE TABLE IF NOT EXISTS dbo.dwh_rule_instances_daily (date_id int NOT NULL, rule_instance_id int NOT NULL, status text NULL, tested_rows bigint NULL, failed_rows bigint NULL);
