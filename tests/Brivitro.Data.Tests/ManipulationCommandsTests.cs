/*
 * Checks how the SQL manipulation command classes treat transactions. Each test runs against the
 * shared RepositoryDatabase and hands the command one script through ScriptsConfiguration, under
 * the name the command looks it up by. When the caller passes no transaction, a failing per-item
 * callback must undo that item's update. When the caller passes its own transaction, rolling it
 * back must undo the command's write. One further test only checks how a string output parameter
 * reads when its value is a database null.
 */
using System;
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Classificator;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Community;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Community;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// The generic manipulation commands (Brivitro.Data.Sql.Base) with the transaction they are given. The stand-in lacks their SQL
    /// resources, so each test hands the command a one-statement script of its own.
    /// </summary>
    public class ManipulationCommandsTests : IClassFixture<RepositoryDatabase>
    {
        /// <summary>
        /// The class fixture supplies this database, and its Execute and Scalar run raw SQL against
        /// it.
        /// </summary>
        private readonly RepositoryDatabase database;

        public ManipulationCommandsTests(RepositoryDatabase database)
        {
            this.database = database;
        }

        [Fact]
        public void UpdateCustomFields_WithoutCallerTransaction_UndoesTheItemWhoseAdditionalSaveFails()
        {
            // The columns table is created if absent and reset to one row with saves 0, so the
            // test starts from a known count.
            database.Execute(@"CREATE TABLE IF NOT EXISTS dbo.""columns"" (column_id int PRIMARY KEY, modified_by text, saves int NOT NULL);
DELETE FROM dbo.""columns""; INSERT INTO dbo.""columns"" (column_id, saves) VALUES (5, 0);");
            // The script increments saves each time it runs, so a committed update would leave 1.
            var commands = new ColumnsCommandsBase<SqlConnection>(Scripts("Manipulation.Tables.Columns.UpdateCustomField",
                @"UPDATE dbo.""columns"" SET modified_by = @modified_by, saves = saves + 1 WHERE column_id = @column_id"), database.ConnectionString);

            // The callback receives each item with the command's transaction and throws. The
            // exception must reach the test, and the item's update must not stay.
            Assert.ThrowsAny<Exception>(() => commands.UpdateCustomFields(new[] { new ClassificatorUpdateModel { ColumnId = 5 } },
                (item, transaction) => throw new InvalidOperationException("the additional save failed")));

            // A value of 0 shows the update was undone, while 1 would mean it was committed
            // despite the failure.
            Assert.Equal(0, Scalar(@"SELECT saves FROM dbo.""columns"" WHERE column_id = 5"));
        }

        [Fact]
        public void UpdateClassification_InACallerTransaction_IsRolledBackWithIt()
        {
            // The classification starts with custom_field1_id 4, the value the rollback must
            // restore.
            database.Execute(@"DELETE FROM dbo.classificators; INSERT INTO dbo.classificators (classificator_id, title, custom_field1_id) VALUES (1, 'Personal data', 4);");
            var commands = new ClassificatorCommandsBase<SqlConnection>(Scripts("Manipulation.Classificator.UpdateClassification",
                @"UPDATE dbo.classificators SET custom_field1_id = @custom_field_1_id, custom_field2_id = @custom_field_2_id,
    custom_field3_id = @custom_field_3_id, custom_field4_id = @custom_field_4_id, custom_field5_id = @custom_field_5_id
WHERE classificator_id = @classificator_id"), database.ConnectionString);

            using (var connection = new SqlConnection(database.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    // Field 1 is set to 9 and the other four to null, inside the transaction the
                    // caller opened.
                    commands.UpdateClassification(1, 9, null, null, null, null, transaction);
                    transaction.Rollback();
                }
            }

            // Reading 4 rather than 9 shows the command wrote through the caller's transaction,
            // which was then rolled back.
            Assert.Equal(4, Scalar("SELECT custom_field1_id FROM dbo.classificators WHERE classificator_id = 1"));
        }

        [Fact]
        public void OutputString_ReturnedAsDatabaseNull_ReadsAsNull()
        {
            // GetStringValue must turn an output parameter holding DBNull into null.
            var parameter = new SqlParameter { Direction = System.Data.ParameterDirection.Output, Value = DBNull.Value };

            Assert.Null(parameter.GetStringValue());
        }

        [Fact]
        public void InsertFollowingDataToFollowingTable_InACallerTransaction_IsRolledBackWithIt()
        {
            // The following table has no key, so each committed insert would add one row to the
            // count below.
            database.Execute(@"CREATE TABLE dbo.following (user_id int, object_type text, object_id int, created_by text, modified_by text);");
            var commands = new CommunityCommandsBase<SqlConnection>(Scripts("Manipulation.Community.InsertFollowingDataToFollowingTable",
                @"INSERT INTO dbo.following (user_id, object_type, object_id, created_by, modified_by)
VALUES (@user_id, @object_type, @object_id, @created_by, @modified_by)"), database.ConnectionString);

            using (var connection = new SqlConnection(database.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    commands.InsertFollowingDataToFollowingTable(new FollowingObjectDataObject(3, "TABLE", 7), transaction);
                    transaction.Rollback();
                }
            }

            // Zero rows show that the insert went through the given transaction and was rolled
            // back with it.
            Assert.Equal(0, Scalar("SELECT count(*) FROM dbo.following"));
        }

        /// <summary>
        /// Scalar converts the database's answer to int, so counts and ids compare against int
        /// literals.
        /// </summary>
        private int Scalar(string sql) => Convert.ToInt32(database.Scalar(sql));

        /// <summary>
        /// Scripts maps one command name to its SQL, under the repository's connection string.
        /// </summary>
        private ScriptsConfiguration Scripts(string name, string sql) =>
            new ScriptsConfiguration(database.ConnectionString, new Dictionary<string, string> { [name] = sql });
    }
}
