/*
 * Builds a repository for the console tests. The constructor connects to the server database to
 * create a uniquely named database and login, then connects to the new database as the owner to
 * set its search path, load the built-in functions script and create the three dbo tables. Tests
 * reach it through the connection strings and Execute. Dispose goes back to the server database,
 * since PostgreSQL does not drop a database from a session connected to it, and removes the
 * database before the login.
 */
using System;
using System.IO;
using Brivitro.Data.Commands.Enums;
using Brivitro.LicenseHelperLibrary.Repository;
using Microsoft.Data.SqlClient;

namespace Brivitro.AdministratorConsole.Tests
{
    /// <summary>
    /// A repository database of its own on the PostgreSQL stand-in (stubs/SqlServer/start.sh must have run): schema
    /// dbo with the licenses, databases and version tables, SQL Server's built-in functions, and a login without
    /// rights. Dropped (with the login) at the end.
    /// </summary>
    public sealed class RepositoryFixture : IDisposable
    {
        /// <summary>
        /// SQL Server's host,port form, aimed at 5432, PostgreSQL's usual port.
        /// </summary>
        public static readonly string Host = "127.0.0.1,5432";
        /// <summary>
        /// Each of these three settings comes from its environment variable when that is set,
        /// otherwise from the default shown.
        /// </summary>
        public static readonly string Owner = Environment.GetEnvironmentVariable("BRIVITRO_REPOSITORY_USER") ?? "brivitro";
        public static readonly string OwnerPassword = Environment.GetEnvironmentVariable("BRIVITRO_REPOSITORY_PASSWORD") ?? "Brivitro-Repository-1";
        public static readonly string ServerDatabase = Environment.GetEnvironmentVariable("BRIVITRO_REPOSITORY_DB") ?? "brivitro_repository";

        /// <summary>
        /// Eight lowercase hex digits from a hyphen-less GUID, e.g. console_test_3f2a9c1b;
        /// lowercase keeps the unquoted names equal to what PostgreSQL stores, since it folds
        /// unquoted identifiers to lowercase.
        /// </summary>
        private readonly string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        public string Database => "console_test_" + suffix;
        public string PlainLogin => "console_plain_" + suffix;
        public string PlainPassword => "Plain-" + suffix;

        public RepositoryFixture()
        {
            // Read first, so a missing script throws before anything exists on the server to clean
            // up.
            string builtins = File.ReadAllText(FindRepositoryFile("stubs/SqlServer/sqlserver-builtins.sql"));
            Execute(ConnectionString(ServerDatabase, Owner, OwnerPassword),
                $"CREATE DATABASE {Database}",
                $"CREATE ROLE {PlainLogin} LOGIN PASSWORD '{PlainPassword}'");
            // A database-level search_path applies to sessions opened later, so the tests'
            // unqualified names look in dbo first, then public; the GRANT comes last because ON
            // ALL TABLES covers only the tables that exist when it runs.
            Execute(OwnerConnectionString,
                $"ALTER DATABASE {Database} SET search_path = dbo, public",
                "CREATE SCHEMA dbo",
                builtins,
                "CREATE TABLE dbo.licenses (license_id serial PRIMARY KEY, login text NOT NULL, \"key\" text, is_offline boolean NOT NULL DEFAULT false)",
                "CREATE TABLE dbo.databases (database_id serial PRIMARY KEY, title text, type text, name text)",
                "CREATE TABLE dbo.version (version int NOT NULL, \"update\" int, release int, stable int)",
                $"GRANT SELECT ON ALL TABLES IN SCHEMA dbo TO {PlainLogin}");
        }

        public string OwnerConnectionString => ConnectionString(Database, Owner, OwnerPassword);

        public string PlainConnectionString => ConnectionString(Database, PlainLogin, PlainPassword);

        /// <summary>
        /// The console's own connection string (LoginForm's "encrypt if possible" mode without encryption), unpooled so
        /// that no session stays open in the database when it is dropped.
        /// </summary>
        public static string ConnectionString(string database, string login, string password)
        {
            return "Pooling=False;" + LicenseHelper.GetConnectionStringForAdministratorConsole("Brivitro.AdministratorConsole.Tests", database, DatabaseType.SqlServer,
                serverName: Host, username: login, password: password, authenticationType: "SQL_SERVER_AUTHENTICATION",
                trustServerCertificate: true, trustServerCertificateValue: true, encryptValue: false);
        }

        /// <summary>
        /// Runs as the owner on this fixture's own database.
        /// </summary>
        public void Execute(params string[] statements) => Execute(OwnerConnectionString, statements);

        /// <summary>
        /// The statements run in order on one connection without a transaction, so when one fails
        /// it throws and the earlier ones stay applied.
        /// </summary>
        public static void Execute(string connectionString, params string[] statements)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                foreach (string statement in statements)
                {
                    using (var command = new SqlCommand(statement, connection))
                        command.ExecuteNonQuery();
                }
            }
        }

        private static string FindRepositoryFile(string relativePath)
        {
            // Climbs from the test assembly's folder through each parent up to the filesystem root
            // and returns the first match, so the tests find the script from their build output
            // folder.
            for (var directory = new DirectoryInfo(Path.GetDirectoryName(typeof(RepositoryFixture).Assembly.Location)); directory != null; directory = directory.Parent)
            {
                string path = Path.Combine(directory.FullName, relativePath);
                if (File.Exists(path))
                    return path;
            }
            throw new FileNotFoundException(relativePath);
        }

        public void Dispose()
        {
            // WITH (FORCE) ends sessions still open on the database so the drop goes ahead; the
            // role goes afterwards because PostgreSQL refuses to drop a role that still holds
            // privileges, and those granted in the test database vanish with it.
            Execute(ConnectionString(ServerDatabase, Owner, OwnerPassword),
                $"DROP DATABASE IF EXISTS {Database} WITH (FORCE)",
                $"DROP ROLE IF EXISTS {PlainLogin}");
        }
    }
}
