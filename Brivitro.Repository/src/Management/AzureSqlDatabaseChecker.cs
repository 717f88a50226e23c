using Brivitro.Repository.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Asks the server for its engine edition; edition 5 is Azure SQL Database.
/// </summary>
public class AzureSqlDatabaseChecker : IAzureSqlDatabaseChecker
{
    private const int AZURE_SQL_DATABASE_EDITION = 5;

    public async Task<bool> IsAzureSqlDatabase(string connectionString)
    {
        try
        {
            using SqlConnection connection = new(connectionString);
            await connection.OpenAsync();
            using SqlCommand command = new("SELECT CAST(SERVERPROPERTY('EngineEdition') AS int)", connection);
            var edition = await command.ExecuteScalarAsync();
            return edition is not null && edition != DBNull.Value && Convert.ToInt32(edition) == AZURE_SQL_DATABASE_EDITION;
        }
        catch (Exception)
        {
            // A server that does not know the property (or cannot be asked) is not taken for Azure SQL Database.
            return false;
        }
    }
}
