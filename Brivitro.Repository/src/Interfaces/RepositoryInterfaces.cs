using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Interfaces;

/// <summary>Creates a new repository database.</summary>
public interface IRepositoryManagementService
{
    Task CreateRepository(RepositoryConnection repository, bool useTransaction, string connectionString, bool createDedicatedUser = false);
}

/// <summary>Tells an Azure SQL Database from a SQL Server.</summary>
public interface IAzureSqlDatabaseChecker
{
    Task<bool> IsAzureSqlDatabase(string connectionString);
}

/// <summary>The login and password of a created database user.</summary>
public class DedicatedUser
{
    public string Login { get; set; }
    public string Password { get; set; }
}

/// <summary>Creates the technical user the web application connects with.</summary>
public interface IRepositoryUserManager
{
    Task<DedicatedUser> CreateDedicatedUser(string connectionString, bool useTransaction, bool grantSaPermission);
}

/// <summary>Server settings that decide how users and logins are made.</summary>
public interface IRepositorySettingsProvider
{
    Task<bool> IsDboDefaultSchema(SqlConnection connection);
    Task<bool> IsIntegratedSecurityOnly(string connectionString);
}

/// <summary>Writes the repository connection into the application's settings.</summary>
public interface IAppSettingsService
{
    void ChangeConfigConnectionString(string connectionString);
}

/// <summary>Upgrades a repository to the version of the application.</summary>
public interface IRepositoryUpgradeService
{
    Task UpgradeRepository(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password, string connectionString);
}

/// <summary>Settings stored in the repository itself.</summary>
public interface IRepositoryConfigurationService
{
    Task SetFlagWebCatalogConnected(string connectionString);
}

/// <summary>The repository versions an upgrade can lead to, in the order they are tried.</summary>
public interface IRepositoryVersionProvider
{
    IEnumerable<RepositoryVersion> ListRepositoryUpgradeVersions();
}

/// <summary>The connection of a given user to the configured repository server.</summary>
public interface IDatabaseConnectionBuilder
{
    SqlConnectionStringBuilder GetRequestedUserConnection(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password, string connectionString);
}
