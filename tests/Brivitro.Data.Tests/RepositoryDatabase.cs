/*
 * Creates a uniquely named database through Microsoft.Data.SqlClient, builds schema dbo with the
 * version, licenses, custom_fields and classificators tables, and exposes its connection string to
 * the tests. Dispose drops the database. The server part of the connection string comes from
 * BRIVITRO_TEST_SERVER when that variable is set, and otherwise from a local default. Creating and
 * dropping the database are done while connected to the postgres catalog, not to the test database
 * itself.
 */
using System;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// A repository database of its own on the PostgreSQL stand-in, holding the few repository tables these tests
    /// read (named as in the repository: dbo.version, dbo.licenses, dbo.custom_fields, dbo.classificators);
    /// dropped at the end.
    /// </summary>
    public sealed class RepositoryDatabase : IDisposable
    {
        /// <summary>
        /// Read once per process. Neither source includes Initial Catalog, which each use appends.
        /// </summary>
        private static readonly string Server = Environment.GetEnvironmentVariable("BRIVITRO_TEST_SERVER")
            ?? "Data Source=127.0.0.1,5432;User ID=brivitro;Password=Brivitro-Repository-1;TrustServerCertificate=True";

        /// <summary>
        /// Takes the first 12 hex digits of a Guid, so each fixture instance gets its own database.
        /// The name holds only lowercase letters, digits and underscores, so it goes into CREATE
        /// and DROP without quoting.
        /// </summary>
        private readonly string name = "brivitro_data_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public RepositoryDatabase()
        {
            Execute(Server + ";Initial Catalog=postgres", $"CREATE DATABASE {name}");
            ConnectionString = Server + ";Initial Catalog=" + name;
            // The classificators table repeats one group of custom_field columns for each of its
            // five field slots.
            Execute(ConnectionString, @"
CREATE SCHEMA dbo;
CREATE TABLE dbo.""version"" (""version"" int NOT NULL, ""update"" int, ""release"" int, stable int, created_by text, modified_by text);
CREATE TABLE dbo.licenses (license_id int PRIMARY KEY, login text, ""key"" text, deleted boolean NOT NULL DEFAULT false);
CREATE TABLE dbo.custom_fields (custom_field_id int PRIMARY KEY, field_name text, title text);
CREATE TABLE dbo.classificators (classificator_id int PRIMARY KEY, title text, display_name text, description text,
    description_plain text, description_search text,
    custom_field1_id int, custom_field1_name text, custom_field1_definition text, custom_field1_class_id int,
    custom_field1_profiling_disabled text, custom_field1_profiling_values_disabled text,
    custom_field2_id int, custom_field2_name text, custom_field2_definition text, custom_field2_class_id int,
    custom_field2_profiling_disabled text, custom_field2_profiling_values_disabled text,
    custom_field3_id int, custom_field3_name text, custom_field3_definition text, custom_field3_class_id int,
    custom_field3_profiling_disabled text, custom_field3_profiling_values_disabled text,
    custom_field4_id int, custom_field4_name text, custom_field4_definition text, custom_field4_class_id int,
    custom_field4_profiling_disabled text, custom_field4_profiling_values_disabled text,
    custom_field5_id int, custom_field5_name text, custom_field5_definition text, custom_field5_class_id int,
    custom_field5_profiling_disabled text, custom_field5_profiling_values_disabled text);");
        }

        public string ConnectionString { get; }

        public void Execute(string sql) => Execute(ConnectionString, sql);

        /// <summary>
        /// Opens its own connection and returns what ExecuteScalar gives, which is the first column
        /// of the first row.
        /// </summary>
        public object Scalar(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Opens a new connection for each call and sends the whole sql string as a single command.
        /// </summary>
        private static void Execute(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // IF EXISTS makes a second drop harmless, and WITH (FORCE) ends any sessions still
            // connected so the drop can proceed.
            Execute(Server + ";Initial Catalog=postgres", $"DROP DATABASE IF EXISTS {name} WITH (FORCE)");
        }
    }
}
