/*
 * Derives repository details from a SQL Server connection string. RepositoryName comes from the
 * initial catalog. The connection name, the port and a catalog@server display name are filled only
 * when the caller has connection-view permission. Without it, DisplayName is just the catalog, and
 * ConnectionName and ConnectionPort keep their defaults.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services.DTO;

public class RepositoryInfoDTO
{
    public string RepositoryName { get; private set; }
    public bool HasConnectionViewPermissions { get; private set; }
    public string ConnectionName { get; private set; }
    public int ConnectionPort { get; private set; }
    public string DisplayName { get; private set; }

    public RepositoryInfoDTO(bool hasConnectionPermission, string connectionString)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);

        HasConnectionViewPermissions = hasConnectionPermission;
        RepositoryName = builder.InitialCatalog;

        if (!hasConnectionPermission)
        {
            DisplayName = RepositoryName;
            return;
        }

        setConnectionProperties(builder);
    }

    private void setConnectionProperties(SqlConnectionStringBuilder connectionBuilder)
    {
        const int defaultPort = 1433;
        string[] connectionSplits = connectionBuilder.DataSource.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        ConnectionName = connectionSplits[0];
        // For example, DataSource "db1, 1444" gives ConnectionName "db1" and port 1444, while
        // "db1" alone gives 1433; a non-numeric second part makes Int32.Parse throw.
        ConnectionPort = connectionSplits.Length > 1 ? Int32.Parse(connectionSplits[1]) : defaultPort;
        DisplayName = RepositoryName + "@" + ConnectionName;
    }
}
