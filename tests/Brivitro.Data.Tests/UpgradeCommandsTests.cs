/*
 * Tests three upgrade steps against the shared RepositoryDatabase. They check that a step's
 * statements commit or roll back together and that the 10.2 step leaves its version row stable.
 * Each step is built from command classes over a configuration from
 * CommandsSetBase.GetConfigutrationData. The nested Upgrade10_2 and Upgrade5_1 classes replace
 * some of the step's command sets with small classes whose SQL targets dbo.version and the test's
 * upgrade_ tables. Those classes hold the step and build every command through its CreateCommand,
 * passing on the transaction they are handed; counts are read the same way with no transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Microsoft.Data.SqlClient;
using Xunit;
using V10_1 = Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1;
using V10_2 = Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2;
using V5_1 = Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// The repository upgrade steps (Brivitro.Data.Sql.Base Commands/Upgrade) run without a caller's transaction, as by default: every
    /// statement of a step must run in the step's own transaction. The steps' SQL scripts are not in the build, so the
    /// version-row and description commands here are small test commands over the test's own tables; they run through
    /// the commands' real CreateCommand, which gives a transaction's connection or, without one, a connection of its own.
    /// </summary>
    public class UpgradeCommandsTests : IClassFixture<RepositoryDatabase>
    {
        private readonly RepositoryDatabase database;
        /// <summary>
        /// Built once per test instance for SQL Server from the fixture's connection string, and
        /// handed to every command class the tests construct.
        /// </summary>
        private readonly ConfigurationDataBase configuration;

        public UpgradeCommandsTests(RepositoryDatabase database)
        {
            this.database = database;
            configuration = CommandsSetBase.GetConfigutrationData(DatabaseType.SqlServer, database.ConnectionString);
        }

        [Fact]
        public void V10_1_UpgradeTablesIdentity_RollsBackEveryStatementWhenOneFails()
        {
            // id is NOT NULL, so the third statement below fails after the first has succeeded.
            database.Execute("CREATE TABLE dbo.upgrade_identity (id int NOT NULL);");
            string cs = database.ConnectionString;
            var update = new V10_1.Manipulation.UpdateCommandsBase<SqlConnection>(configuration, cs);
            // The same update command set goes into the step and, as update.AlterTablesIdentity,
            // serves as the function that runs each statement.
            var upgrade = new V10_1.UpgradeCommandsBase<SqlConnection>(new V10_1.Definition.DefinitionCommandsBase<SqlConnection>(configuration, cs),
                new V10_1.Select.GetCommandsBase<SqlConnection>(configuration, cs), update, configuration, cs);
            // Three rows under Column1: a valid insert, a GO row, and an insert of NULL that the
            // NOT NULL column rejects.
            var statements = new DataTable();
            statements.Columns.Add("Column1");
            statements.Rows.Add("INSERT INTO dbo.upgrade_identity (id) VALUES (1)");
            statements.Rows.Add("GO");
            statements.Rows.Add("INSERT INTO dbo.upgrade_identity (id) VALUES (NULL)");

            // t => statements ignores its argument and always returns the table above;
            // Assert.Throws matches the exact type, so the failure must surface as a plain
            // Exception.
            Assert.Throws<Exception>(() => upgrade.UpgradeTablesIdentity("Column1", t => statements, update.AlterTablesIdentity, null));

            // Read outside any transaction, so only committed rows count; 0 shows the first insert
            // was rolled back along with the failing one.
            Assert.Equal(0, Count(upgrade.CreateCommand("SELECT count(*) FROM dbo.upgrade_identity")));
        }

        [Fact]
        public void V10_2_Upgrade_LeavesTheNewVersionMarkedStable()
        {
            // Emptying dbo.version makes the count below exactly 1 only if the step itself
            // inserted the row.
            database.Execute(@"DELETE FROM dbo.""version"";");
            var upgrade = new Upgrade10_2(configuration, database.ConnectionString);

            upgrade.Upgrade();

            // Stable = 1 comes only from SetVersionWithReleaseAsStable, on the row
            // AddVersionWithReleaseRow inserts with stable 0, so a count of 1 shows both ran,
            // insert first.
            Assert.Equal(1, Count(upgrade.CreateCommand(
                @"SELECT count(*) FROM dbo.""version"" WHERE ""version"" = 10 AND ""update"" = 2 AND ""release"" = 0 AND stable = 1")));
        }

        [Fact]
        public void V5_1_UpgradeDocumentations_RollsBackTheDescriptionsWhenOneFails()
        {
            // Database 1 has a closed tag and converts, while database 2 has an unclosed tag and
            // makes the function below throw.
            database.Execute(@"CREATE TABLE dbo.upgrade_databases (database_id int PRIMARY KEY, description text, description_search text);
INSERT INTO dbo.upgrade_databases (database_id, description) VALUES (1, 'Sales <b>orders</b>'), (2, 'Stock <b>levels');");
            var upgrade = new Upgrade5_1(configuration, database.ConnectionString)
            {
                // Stands for a conversion that fails on a description it can't read (here an unclosed tag).
                UpgradeDescriptionFunction = d => d.Contains("</b>") ? d.Replace("<b>", "").Replace("</b>", "")
                    : throw new FormatException("Unclosed tag in: " + d)
            };

            // Assert.Throws matches the exact type, so the FormatException is expected to reach
            // the caller as a plain Exception.
            Assert.Throws<Exception>(() => upgrade.UpgradeDocumentations());

            // No row with a search text shows that the update already written for database 1 was
            // undone with the failure.
            Assert.Equal(0, Count(upgrade.CreateCommand("SELECT count(*) FROM dbo.upgrade_databases WHERE description_search IS NOT NULL")));
        }

        [Theory]
        [InlineData("module")]
        [InlineData("table")]
        [InlineData("procedure")]
        public void V5_1_UpgradeModulesTablesProcedures_WriteTheSearchTextOfTheirOwnRows(string kind)
        {
            // kind picks the table and id column, e.g. "table" gives dbo.upgrade_tables with
            // table_id; Descriptions builds the same names from the same kind.
            database.Execute($@"CREATE TABLE dbo.upgrade_{kind}s ({kind}_id int PRIMARY KEY, description text, description_search text);
INSERT INTO dbo.upgrade_{kind}s ({kind}_id, description) VALUES (1, 'Sales <b>orders</b>');");
            // Strips the bold tags, so "Sales <b>orders</b>" becomes "Sales orders", the value
            // asserted below.
            var upgrade = new Upgrade5_1(configuration, database.ConnectionString) { UpgradeDescriptionFunction = d => d.Replace("<b>", "").Replace("</b>", "") };

            if (kind == "module") upgrade.UpgradeModules();
            else if (kind == "table") upgrade.UpgradeTables();
            else upgrade.UpgradeProcedures();

            Assert.Equal("Sales orders", database.Scalar($"SELECT description_search FROM dbo.upgrade_{kind}s WHERE {kind}_id = 1"));
        }

        /// <summary>
        /// Convert.ToInt32 turns whatever integer type the scalar comes back as into an int for
        /// Assert.Equal.
        /// </summary>
        private static int Count(DbCommand command) => Convert.ToInt32(command.ExecuteScalarManaged());

        /// <summary>The 10.2 step with a version-row command set over dbo.version and no schema changes.</summary>
        private sealed class Upgrade10_2 : V10_2.UpgradeCommandsBase<SqlConnection>
        {
            public Upgrade10_2(ConfigurationDataBase configuration, string cs)
                : base(new V10_2.Definition.DefinitionCommandsBase<SqlConnection>(configuration, cs),
                      new V10_2.Select.GetCommandsBase<SqlConnection>(configuration, cs),
                      new V10_2.Manipulation.UpdateCommandsBase<SqlConnection>(configuration, cs), configuration, cs)
            {
                // These assignments run after base(...), so they overwrite the command sets passed
                // to the base constructor.
                DefinitionCommands = new NoSchemaChanges();
                UpdateCommands = new VersionRows(this);
            }

            /// <summary>
            /// Every method is empty, so the step's schema changes do nothing and only version rows
            /// are written.
            /// </summary>
            private sealed class NoSchemaChanges : Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Definition.IDefinitionCommands
            {
                public void CreateChangesHistoryTable(DbTransaction internalTransaction) { }
                public void DropUKGlosaryTermsTitle(DbTransaction internalTransaction) { }
                public void InsertSaveHistoryOfChangesRow(DbTransaction internalTransaction) { }
            }

            private sealed class VersionRows : Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Manipulation.IUpdateCommands
            {
                /// <summary>
                /// The step is kept so each statement is built by its CreateCommand with the
                /// transaction the step passes in.
                /// </summary>
                private readonly Upgrade10_2 commands;

                public VersionRows(Upgrade10_2 commands)
                {
                    this.commands = commands;
                }

                /// <summary>
                /// Inserts the 10.2.0 row as not stable; SetVersionWithReleaseAsStable then flips
                /// that same row.
                /// </summary>
                public void AddVersionWithReleaseRow(DbTransaction transaction) => commands.CreateCommand(
                    @"INSERT INTO dbo.""version"" (""version"", ""update"", ""release"", stable) VALUES (10, 2, 0, 0)", transaction).ExecuteNonQueryManaged();

                public void SetVersionWithReleaseAsStable(DbTransaction transaction) => commands.CreateCommand(
                    @"UPDATE dbo.""version"" SET stable = 1 WHERE ""version"" = 10 AND ""update"" = 2 AND ""release"" = 0", transaction).ExecuteNonQueryManaged();

                /// <summary>
                /// Throws if called, so the 10.2 test would fail if the upgrade reached it.
                /// </summary>
                public void AlterTablesIdentity(string command, DbTransaction transaction) => throw new NotSupportedException();
            }
        }

        /// <summary>The 5.1 step with description commands over dbo.upgrade_databases, dbo.upgrade_modules, dbo.upgrade_tables and dbo.upgrade_procedures.</summary>
        private sealed class Upgrade5_1 : V5_1.UpgradeCommandsBase<SqlConnection>
        {
            public Upgrade5_1(ConfigurationDataBase configuration, string cs)
                : base(new V5_1.Definition.DefinitionCommandsBase<SqlConnection>(configuration, cs),
                      new V5_1.Select.GetCommandsBase<SqlConnection>(configuration, cs),
                      new V5_1.Manipulation.UpdateCommandsBase<SqlConnection>(configuration, cs), configuration, cs)
            {
                // One instance serves as both GetCommands and UpdateCommands, so reads and writes
                // build the same table names through the same step.
                var descriptions = new Descriptions(this);
                GetCommands = descriptions;
                UpdateCommands = descriptions;
            }

            private sealed class Descriptions : Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Select.IGetCommands,
                Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Manipulation.IUpdateCommands
            {
                private readonly Upgrade5_1 commands;

                public Descriptions(Upgrade5_1 commands)
                {
                    this.commands = commands;
                }

                /// <summary>
                /// Ordered by database_id, so database 1 comes back before database 2.
                /// </summary>
                public DataTable GetDocumentationsDescriptions(DbTransaction transaction = null) => commands.CreateCommand(
                    "SELECT database_id, description FROM dbo.upgrade_databases ORDER BY database_id", transaction).Execute();

                /// <summary>
                /// Writes the converted text into description_search of the one row with that id,
                /// joining the transaction it is given.
                /// </summary>
                public void UpdateDocumentationDescriptionSearch(int documentationId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false) =>
                    commands.CreateCommand("UPDATE dbo.upgrade_databases SET description_search = @description_search WHERE database_id = @database_id", transaction)
                        .AddParameter("database_id", documentationId)
                        .AddParameter("description_search", descriptionSearch)
                        .ExecuteNonQueryManaged();

                public DataTable GetModulesDescriptions(DbTransaction transaction = null) => Select("module", transaction);
                public DataTable GetTablesDescriptions(DbTransaction transaction = null) => Select("table", transaction);
                public DataTable GetProceduresDescriptions(DbTransaction transaction = null) => Select("procedure", transaction);
                public void AddVersionRow(DbTransaction transaction) => throw new NotSupportedException();
                public void SetVersionAsStable(DbTransaction transaction) => throw new NotSupportedException();
                public void UpdateModuleDescriptionSearch(int moduleId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false) =>
                    Update("module", moduleId, descriptionSearch, transaction);
                public void UpdateTableDescriptionSearch(int tableId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false) =>
                    Update("table", tableId, descriptionSearch, transaction);
                public void UpdateProcedureDescriptionSearch(int procedureId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false) =>
                    Update("procedure", procedureId, descriptionSearch, transaction);

                /// <summary>
                /// kind goes into the SQL text rather than a parameter, since table and column
                /// names can't be parameters; only the fixed words module, table and procedure are
                /// passed.
                /// </summary>
                private DataTable Select(string kind, DbTransaction transaction) => commands.CreateCommand(
                    $"SELECT {kind}_id, description FROM dbo.upgrade_{kind}s ORDER BY {kind}_id", transaction).Execute();

                /// <summary>
                /// Same naming as Select, e.g. kind "procedure" with id 1 updates
                /// dbo.upgrade_procedures where procedure_id = 1.
                /// </summary>
                private void Update(string kind, int id, string descriptionSearch, DbTransaction transaction) =>
                    commands.CreateCommand($"UPDATE dbo.upgrade_{kind}s SET description_search = @description_search WHERE {kind}_id = @id", transaction)
                        .AddParameter("id", id)
                        .AddParameter("description_search", descriptionSearch)
                        .ExecuteNonQueryManaged();
            }
        }
    }
}
