using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>
/// The Administrator Console's user SQL (adding a user's licences row, removing its connections) on a repository made
/// from the EF model as the stand-in's schema step makes it; written without the [brackets] the stand-in can't run.
/// </summary>
public sealed class ConsoleUserRowsTests(RepositoryDatabaseFixture database) : IClassFixture<RepositoryDatabaseFixture>
{
    [Fact]
    public async Task ALicenceGivenOnlyItsLoginAndIsOfflineIsTakenAndItsConnectionsGoWithTheUser()
    {
        await using (var connection = new SqlConnection(database.ConnectionString))
        {
            await connection.OpenAsync();
            await Execute(connection, "INSERT INTO licenses(login, is_offline) VALUES(@user, true)");
            await Execute(connection, "INSERT INTO user_connections(license_id) SELECT license_id FROM licenses WHERE login = @user");
            Assert.Equal(1, await Execute(connection,
                "DELETE FROM user_connections WHERE license_id = (SELECT license_id FROM licenses WHERE login = @user)"));
        }

        using var context = database.NewContext();
        var licence = context.Licenses.Single(l => l.Login == "anna");
        Assert.True(licence.IsOffline);
        Assert.False(licence.Deleted);
        Assert.NotEqual(Guid.Empty, licence.Guid);
        Assert.NotEqual(default, licence.CreationDate);
    }

    private static async Task<int> Execute(SqlConnection connection, string sql)
    {
        await using var command = new SqlCommand(sql, connection);
        command.Parameters.AddWithValue("@user", "anna");
        return await command.ExecuteNonQueryAsync();
    }
}
