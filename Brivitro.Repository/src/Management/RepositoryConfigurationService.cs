using Brivitro.Repository.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Settings stored in the repository's configuration table, written over the given connection (the repository being
/// set up, not the one the API is connected to yet).
/// </summary>
public class RepositoryConfigurationService : IRepositoryConfigurationService
{
    public const string WEB_CATALOG_CONNECTED = "WEB_CATALOG_CONNECTED";
    public const string TRUE = "TRUE";

    // KEY is a reserved word; it is quoted the standard way ("key"), which SQL Server reads with QUOTED_IDENTIFIER on.
    /// <summary>Marks the repository as connected to the web catalog: updates the key's row, or adds it.</summary>
    public async Task SetFlagWebCatalogConnected(string connectionString)
    {
        using SqlConnection connection = new(connectionString);
        await connection.OpenAsync();

        using SqlCommand update = new(@"UPDATE configuration SET value = @value, last_modification_date = getdate() WHERE ""key"" = @key", connection);
        update.Parameters.AddWithValue("value", TRUE);
        update.Parameters.AddWithValue("key", WEB_CATALOG_CONNECTED);
        if (await update.ExecuteNonQueryAsync() > 0)
        {
            return;
        }

        using SqlCommand insert = new(@"INSERT INTO configuration (""key"", value, is_default, last_modification_date) VALUES (@key, @value, @isDefault, getdate())", connection);
        insert.Parameters.AddWithValue("key", WEB_CATALOG_CONNECTED);
        insert.Parameters.AddWithValue("value", TRUE);
        insert.Parameters.AddWithValue("isDefault", false);
        await insert.ExecuteNonQueryAsync();
    }
}
