using Brivitro.Repository.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Server settings read over an open connection or the given connection string.
/// </summary>
public class RepositorySettingsProvider : IRepositorySettingsProvider
{
    /// <summary>True when the connected user's default schema is dbo.</summary>
    public async Task<bool> IsDboDefaultSchema(SqlConnection connection)
    {
        using SqlCommand command = new("SELECT SCHEMA_NAME()", connection);
        var schema = await command.ExecuteScalarAsync();
        return string.Equals(schema as string, "dbo", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>True when the server accepts Windows authentication only (no SQL Server logins).</summary>
    public async Task<bool> IsIntegratedSecurityOnly(string connectionString)
    {
        using SqlConnection connection = new(connectionString);
        await connection.OpenAsync();
        using SqlCommand command = new("SELECT CAST(SERVERPROPERTY('IsIntegratedSecurityOnly') AS int)", connection);
        var value = await command.ExecuteScalarAsync();
        return value is not null && value != DBNull.Value && Convert.ToInt32(value) == 1;
    }
}
