using Brivitro.Repository.Exceptions;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Upgrades the configured repository as the given user: the user must be able to sign in to it and it must hold a
/// repository version; then every upgrade script the application ships runs in one transaction, in order.
/// Brivitro.Scripts ships only the creation scripts, so no upgrade script runs today.
/// </summary>
public class RepositoryUpgradeService : IRepositoryUpgradeService
{
    private readonly IDatabaseConnectionBuilder databaseConnectionBuilder;

    public RepositoryUpgradeService(IDatabaseConnectionBuilder databaseConnectionBuilder)
    {
        this.databaseConnectionBuilder = databaseConnectionBuilder;
    }

    public async Task UpgradeRepository(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password, string connectionString)
    {
        var connection = databaseConnectionBuilder.GetRequestedUserConnection(repositoryConnectionType, login, password, connectionString);
        using SqlConnection db = new(connection.ConnectionString);
        try
        {
            await db.OpenAsync();
        }
        catch (SqlException exception)
        {
            throw new RepositoryNotSupportedException($"Given credentials do not match for '{login}'. {exception.Message}");
        }

        using (SqlCommand version = new("SELECT max(version) FROM version WHERE stable = @stable", db))
        {
            version.Parameters.AddWithValue("stable", true);
            var current = await version.ExecuteScalarAsync();
            if (current is null || current == DBNull.Value)
            {
                throw new RepositoryNotSupportedException($"The '{connection.InitialCatalog}' database is not a Brivitro repository.");
            }
        }

        using var transaction = db.BeginTransaction();
        foreach (var script in UpgradeScripts())
        {
            using SqlCommand command = new(script, db, transaction);
            await command.ExecuteNonQueryAsync();
        }

        transaction.Commit();
    }

    /// <summary>The upgrade scripts shipped with the application (none yet).</summary>
    protected virtual IEnumerable<string> UpgradeScripts() => Array.Empty<string>();
}
