using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// The configured repository's server and database, signed in to as the given user: Windows authentication drops the
/// stored login and password, the other types set the given login, password and authentication method.
/// </summary>
public class DatabaseConnectionBuilder : IDatabaseConnectionBuilder
{
    public SqlConnectionStringBuilder GetRequestedUserConnection(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password, string connectionString)
    {
        var builder = new SqlConnectionStringBuilder(connectionString);
        SetCredentials(builder, repositoryConnectionType, login, password);
        return builder;
    }

    /// <summary>
    /// Signs the builder in as the given user: Windows authentication drops any login and password it has, the other
    /// types set the given login, password and authentication method in their place.
    /// </summary>
    internal static void SetCredentials(SqlConnectionStringBuilder builder,
        RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType, string login, string password)
    {
        builder.IntegratedSecurity = repositoryConnectionType == RepositoryConnectionTypeEnum.RepositoryConnectionType.Windows;
        builder.Remove("User ID");
        builder.Remove("Password");
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = login ?? "";
            builder.Password = password ?? "";
            builder.Authentication = RepositoryConnectionTypeEnum.GetSqlServerAuthenticationMethod(repositoryConnectionType);
        }
    }
}
