/*
 * Runs the 10.1 upgrade's definition commands and two generic command extensions against one
 * repository database, which the class fixture shares among all the tests in the class. Each
 * upgrade test builds its commands with Commands. Commands hands them a ScriptsConfiguration that
 * holds only the scripts that test needs, keyed by the name the commands look them up by. The test
 * then checks the outcome with a plain query of its own. Because the database is shared, the tests
 * that create tables give them names no other test uses.
 */
using System.Collections.Generic;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Definition;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// The 10.1 upgrade's definition commands and the generic reads under them. The upgrade's scripts are not in the
    /// commit, so each test hands the commands the few scripts it needs (written for the PostgreSQL stand-in).
    /// </summary>
    public class UpgradeDefinitionCommandsTests : IClassFixture<RepositoryDatabase>
    {
        private const string CheckIfTableExists = @"SELECT COUNT(*) FROM information_schema.tables
WHERE table_schema = 'dbo' AND table_name = @table_name";
        private const string CheckIfConstraintExists = @"SELECT COUNT(*) FROM information_schema.table_constraints
WHERE constraint_name = @constraint_name";

        private readonly RepositoryDatabase database;

        public UpgradeDefinitionCommandsTests(RepositoryDatabase database)
        {
            this.database = database;
        }

        [Fact]
        public void CreateTableDataProcesses_WithoutATransaction_CreatesTheTable()
        {
            var commands = Commands(new Dictionary<string, string>
            {
                ["Upgrade.Common.CheckIfTableExists"] = CheckIfTableExists,
                ["Upgrade.V10_1.Definition.CreateTableDataProcesses"] = "CREATE TABLE dbo.data_processes (process_id int PRIMARY KEY, name text)",
            });

            // No transaction is passed, so the commands work on a connection of their own. The
            // existence check and the CREATE TABLE both come from the dictionary above.
            commands.CreateTableDataProcesses();

            // The table is counted from outside the commands, so this passes only if it was
            // committed rather than left in an open transaction.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'dbo' AND table_name = 'data_processes'"));
        }

        [Fact]
        public void AddMissingConstraintsAndIndices_RerunOnAnEmptyChildTable_KeepsTheExistingForeignKey()
        {
            // The foreign key exists before the upgrade runs and fk_flows has no rows, which
            // matches a second run on an empty child table.
            database.Execute(@"CREATE TABLE dbo.fk_processes (process_id int PRIMARY KEY);
CREATE TABLE dbo.fk_flows (flow_id int PRIMARY KEY, process_id int,
    CONSTRAINT fk_flows_processes FOREIGN KEY (process_id) REFERENCES dbo.fk_processes(process_id));");
            // The add script would create the same constraint again. The braced placeholder in the
            // emptiness check is not a SQL parameter, so that query can only run once the commands
            // have put a table name in its place.
            var commands = Commands(new Dictionary<string, string>
            {
                ["Upgrade.V10_1.Definition.AddMissingConstraintsAndIndices"] =
                    "ALTER TABLE dbo.fk_flows ADD CONSTRAINT fk_flows_processes FOREIGN KEY (process_id) REFERENCES dbo.fk_processes(process_id)",
                ["Upgrade.Common.CheckIfConstraintExists"] = CheckIfConstraintExists,
                ["Upgrade.Common.CheckIfTableEmpty"] = "SELECT CASE WHEN EXISTS (SELECT 1 FROM {@CUSTOM_PARAMETER_TABLE_NAME}) THEN 0 ELSE 1 END",
            });

            using (var connection = new SqlConnection(database.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    // This runs inside the test's transaction. The count below uses the same
                    // transaction, so it sees the uncommitted result.
                    commands.AddMissingConstraintsAndIndices(transaction);

                    var command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandText = "SELECT COUNT(*) FROM information_schema.table_constraints WHERE constraint_name = 'fk_flows_processes'";
                    // The expected value is 1L, not 1, because COUNT(*) comes back as a boxed long
                    // and a boxed int would not compare equal to it. Exactly one row means the
                    // existing key was kept and no second one was added.
                    Assert.Equal(1L, command.ExecuteScalar());
                    transaction.Commit();
                }
            }
        }

        [Fact]
        public void ExecuteScalarManaged_NullableIntOfANullResult_IsNull()
        {
            using (var connection = new SqlConnection(database.ConnectionString))
            {
                var command = connection.CreateCommand();
                // MAX over no matching rows still returns one row whose value is NULL.
                // ExecuteScalarManaged has to turn that into a null int? instead of failing on the
                // cast, and the connection is left unopened for the call.
                command.CommandText = "SELECT MAX(license_id) FROM dbo.licenses WHERE login = 'nobody'";

                Assert.Null(command.ExecuteScalarManaged<int?>());
            }
        }

        [Fact]
        public void Execute_OnAnOpenConnection_LeavesItFreeForTheNextCommand()
        {
            using (var connection = new SqlConnection(database.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "SELECT 1 AS first_value; SELECT 2 AS second_value";

                // Execute reads the first result set into a table; the second SELECT's result set
                // is not checked.
                Assert.Equal(1, command.Execute().Rows[0]["first_value"]);

                var next = connection.CreateCommand();
                next.CommandText = "SELECT 3";
                // A reader that Execute left open on this connection would make this second
                // command fail, so the query also proves that reader was closed.
                Assert.Equal(3, next.ExecuteScalar());
            }
        }

        /// <summary>
        /// The configuration and the commands get the same connection string, and the configuration
        /// also carries the scripts the commands look up by name.
        /// </summary>
        private DefinitionCommandsBase<SqlConnection> Commands(IDictionary<string, string> scripts) =>
            new DefinitionCommandsBase<SqlConnection>(new ScriptsConfiguration(database.ConnectionString, scripts), database.ConnectionString);

        /// <summary>
        /// COUNT(*) arrives as a boxed long, which is why the cast is to long.
        /// </summary>
        private long Scalar(string sql) => (long)database.Scalar(sql);
    }
}
