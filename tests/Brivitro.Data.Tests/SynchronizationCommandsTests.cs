/*
 * Tests two synchronization commands against the shared RepositoryDatabase fixture. Each test
 * creates its own table and builds a ScriptsConfiguration that maps each script key the command
 * runs to small SQL over that table. It then calls the command and reads the table back. The first
 * test checks that a caller's transaction governs the status update. The second checks that an
 * empty column list on a table that is found turns the stored rows to deleted.
 */
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// The synchronization commands (Brivitro.Data.Sql.Base Commands/Synchronization). Their SQL scripts are not in the repository, so each
    /// test hands the command class the one script it runs, through a configuration whose assembly serves it.
    /// </summary>
    public class SynchronizationCommandsTests : IClassFixture<RepositoryDatabase>
    {
        /// <summary>
        /// xUnit makes one fixture per test class, so both tests here share this database and its
        /// connection string.
        /// </summary>
        private readonly RepositoryDatabase database;

        public SynchronizationCommandsTests(RepositoryDatabase database)
        {
            this.database = database;
        }

        [Fact]
        public void SynchronizeDependencies_InTheCallersTransaction_IsUndoneByItsRollback()
        {
            // Row 1 starts with status 'A' and the script below would set it to 'S', so still
            // reading 'A' afterwards shows the update was undone.
            database.Execute(@"CREATE TABLE dbo.dependencies (dependency_id int PRIMARY KEY, referencing_server text,
    referencing_database text, status text, modified_by text);
INSERT INTO dbo.dependencies (dependency_id, referencing_server, referencing_database, status) VALUES (1, 'host', 'sales', 'A');");
            var configuration = new ScriptsConfiguration(database.ConnectionString, new Dictionary<string, string>
            {
                ["Synchronization.Dependencies.SetDependenciesSynchronizationStatus"] =
                    "UPDATE dbo.dependencies SET status = 'S', modified_by = @modified_by WHERE referencing_server = @host AND referencing_database = @database_name",
            });
            var commands = new DependenciesCommandsBase<SqlConnection>(configuration, database.ConnectionString);

            using (var connection = new SqlConnection(database.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    // The open transaction is the last argument; the test expects the command's
                    // update to be enlisted in it, so the rollback that follows discards it.
                    commands.SynchronizeDependencies("host", "sales", true, null, false, transaction);
                    transaction.Rollback();
                }
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT status FROM dbo.dependencies WHERE dependency_id = 1";
                    // Read on the same connection after the rollback; 'S' here would mean the
                    // update had run outside the transaction and stayed committed.
                    Assert.Equal("A", command.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void SynchronizeUniqueConstraintColumns_WithNoneLeftOnAnExistingTable_MarksTheStoredOnesDeleted()
        {
            database.Execute(@"CREATE TABLE dbo.unique_constraints_columns (table_id int, status text, update_id int, modified_by text);
INSERT INTO dbo.unique_constraints_columns (table_id, status) VALUES (4, 'A');");
            var configuration = new ScriptsConfiguration(database.ConnectionString, new Dictionary<string, string>
            {
                ["Synchronization.Tables.Tables.GetTableId"] = "SELECT 4 WHERE @name = 'orders' AND @schema = 'sales' AND @database_id = 1",
                ["Synchronization.Tables.Constraints.Columns.SetUniqueConstraintsColumnsSynchronizationStatus"] =
                    "UPDATE dbo.unique_constraints_columns SET status = 'S', modified_by = @modified_by WHERE table_id = @table_id",
                ["Synchronization.Tables.Constraints.Columns.SetUniqueConstraintsColumnsAsDeleted"] =
                    "UPDATE dbo.unique_constraints_columns SET status = 'D', update_id = @update_id, modified_by = @modified_by WHERE table_id = @table_id AND status = 'S'",
            });
            var commands = new ConstraintsColumnsCommandsBase<SqlConnection>(configuration, database.ConnectionString);

            // An empty array means no unique constraint column is left on the table.
            commands.SynchronizeUniqueConstraintColumns(new UniqueConstraintColumnForSynchronization[0], "orders", "sales", 1, false, 9);

            Assert.Equal("D", database.Scalar("SELECT status FROM dbo.unique_constraints_columns WHERE table_id = 4"));
        }
    }
}
