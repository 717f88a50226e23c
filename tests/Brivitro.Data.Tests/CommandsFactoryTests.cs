/*
 * Tests CommandsFactory.GetCommands, which maps a DatabaseType and a connection string to a
 * commands set whose Select groups run repository queries. The tests seed the shared
 * RepositoryDatabase tables with raw SQL and then read them back through the returned set. They
 * cover version rows, classificators with their custom fields, the concrete set type for each
 * database type, and the error raised when a command's script resource cannot be found.
 */
using System;
using System.Linq;
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using Brivitro.DataProcessing.Classificator;
using Xunit;

namespace Brivitro.Data.Tests
{
    public class CommandsFactoryTests : IClassFixture<RepositoryDatabase>
    {
        private readonly RepositoryDatabase database;

        public CommandsFactoryTests(RepositoryDatabase database)
        {
            this.database = database;
        }

        [Fact]
        public void LogInPath_GetsTheRepositoryVersionsOfASqlServerRepository()
        {
            // Rows are inserted as 10.3.1 then 9.1.0, and the assertion expects them back with
            // 9.1.0 first.
            database.Execute(@"DELETE FROM dbo.""version"";
INSERT INTO dbo.""version"" (""version"", ""update"", ""release"", stable) VALUES (10, 3, 1, 1), (9, 1, 0, 1);");

            var versions = CommandsFactory.GetCommands(DatabaseType.SqlServer, database.ConnectionString)
                .Select.Repository.GetAllVersions();

            Assert.Equal(new[] { "9.1.0", "10.3.1" }, versions.Select(v => $"{v.Version}.{v.Update}.{v.Release}"));
            Assert.All(versions, v => Assert.True(v.Stable));
        }

        [Fact]
        public void ClassificatorDB_ReadsTheClassificatorsWithTheirCustomFields()
        {
            // Only the custom_field1 slot is filled, pointing at custom field 4. The other four
            // slots stay null, which is why the assertion picks the single field that has an Id.
            database.Execute(@"DELETE FROM dbo.classificators; DELETE FROM dbo.custom_fields;
INSERT INTO dbo.custom_fields (custom_field_id, field_name, title) VALUES (4, 'field4', 'Sensitivity');
INSERT INTO dbo.classificators (classificator_id, title, custom_field1_id, custom_field1_name, custom_field1_definition)
VALUES (1, 'Personal data', 4, 'Sensitivity', 'Low, High');");
            var commands = CommandsFactory.GetCommands(DatabaseType.SqlServer, database.ConnectionString);

            var classificator = Assert.Single(new ClassificatorDB(commands).GetClassificators());

            Assert.Equal("Personal data", classificator.Title);
            var field = Assert.Single(classificator.Fields, f => f.Id.HasValue);
            Assert.Equal(4, field.Id);
            Assert.Equal("Sensitivity", field.Title);
            Assert.Equal("field4", field.CustomFieldFieldName);
        }

        [Fact]
        public void Factory_GivesTheCompactSetForSqlServerCeAndNoSetForOtherTypes()
        {
            // SqlServerCe yields a set over SqlCeConnection and AzureSQLDatabase one over
            // SqlClient's SqlConnection, while Oracle yields null instead of a set.
            Assert.IsType<CommandsSet<System.Data.SqlServerCe.SqlCeConnection>>(
                CommandsFactory.GetCommands(DatabaseType.SqlServerCe, "Data Source=project.sdf"));
            Assert.IsType<CommandsSet<Microsoft.Data.SqlClient.SqlConnection>>(
                CommandsFactory.GetCommands(DatabaseType.AzureSQLDatabase, database.ConnectionString));
            Assert.Null(CommandsFactory.GetCommands(DatabaseType.Oracle, database.ConnectionString));
        }

        [Fact]
        public void Command_WithoutItsScript_FailsNamingTheResourceItLookedFor()
        {
            var commands = CommandsFactory.GetCommands(DatabaseType.SqlServer, database.ConnectionString);

            // The assertion expects a plain Exception whose message quotes the full embedded
            // resource name of the .sql script that was looked up.
            var error = Assert.Throws<Exception>(() => commands.Select.Repository.GetRepositoryDocumentations("main"));

            Assert.Contains("\"Brivitro.Data.Sql.SqlServerCe.SqlFiles.Select.Repository.GetRepositoryDocumentations.sql\"", error.Message);
        }
    }
}
