/*
 * Runs the same log-in reads against both repository kinds: the shared SQL Server fixture database
 * and a new SQL CE file in the temp folder. The SQL CE file starts empty, so its batch creates the
 * tables, without schema names, before inserting the rows. The finally block deletes the file in
 * both cases, and File.Delete does nothing when no file was created. Execute disposes the
 * connection it is given.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Data.Tests
{
    /// <summary>The log-in's scripts on both repository types: SQL Server (schema dbo) and a SQL CE project file (no schemas).</summary>
    public class LogInScriptsTests : IClassFixture<RepositoryDatabase>
    {
        /// <summary>
        /// Licence 8 is marked deleted, and the test expects no key for its login. The quotes let
        /// version, update and key be used as identifiers.
        /// </summary>
        private const string Rows = @"DELETE FROM licenses;
INSERT INTO licenses (license_id, login, ""key"", deleted) VALUES (7, 'anna', 'KEY-A', false), (8, 'anna_old', 'KEY-O', true);
DELETE FROM ""version"";
INSERT INTO ""version"" (""version"", ""update"", ""release"", stable) VALUES (10, 3, 0, 1);";

        private readonly RepositoryDatabase database;

        public LogInScriptsTests(RepositoryDatabase database)
        {
            this.database = database;
        }

        [Theory]
        [InlineData(DatabaseType.SqlServer)]
        [InlineData(DatabaseType.SqlServerCe)]
        public void LogInScripts_ReadTheVersionAndTheLoginsLicence(DatabaseType type)
        {
            string file = Path.Combine(Path.GetTempPath(), "brivitro_login_" + Guid.NewGuid().ToString("N") + ".sdf");
            try
            {
                // For SqlServer the file path goes unused, and because the fixture already created
                // the tables, only the rows are written.
                string connectionString = type == DatabaseType.SqlServer ? database.ConnectionString : "Data Source=" + file;
                Execute(type == DatabaseType.SqlServer ? new SqlConnection(connectionString) : new SqlCeConnection(connectionString),
                    type == DatabaseType.SqlServer ? Rows : @"CREATE TABLE ""version"" (""version"" int NOT NULL, ""update"" int, ""release"" int, stable bit,
    created_by nvarchar(100), modified_by nvarchar(100));
CREATE TABLE licenses (license_id int PRIMARY KEY, login nvarchar(100), ""key"" ntext, deleted bit NOT NULL DEFAULT 0);" + Rows);
                var commands = CommandsFactory.GetCommands(type, connectionString);

                Assert.Equal("10.3.0", commands.Select.Repository.GetAllVersions().Select(v => $"{v.Version}.{v.Update}.{v.Release}").Single());
                // GetLicenseId finds licence 7 by its login. The key reads are marked obsolete,
                // hence the suppressed CS0618 warning.
                Assert.Equal(7, commands.Select.Licenses.GetLicenseId("anna"));
#pragma warning disable CS0618
                Assert.Equal("KEY-A", commands.Select.Licenses.GetLicenseKey("anna"));
                // A deleted licence gives null instead of its key.
                Assert.Null(commands.Select.Licenses.GetLicenseKey("anna_old"));
#pragma warning restore CS0618
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static void Execute(DbConnection connection, string sql)
        {
            // The using statements take ownership of the connection passed in, so callers build it
            // inline and never reuse it.
            using (connection)
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
    }
}
