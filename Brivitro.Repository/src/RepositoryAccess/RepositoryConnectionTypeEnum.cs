using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.RepositoryAccess;

/// <summary>
/// How the web application signs in to the repository server.
/// </summary>
public static class RepositoryConnectionTypeEnum
{
    public enum RepositoryConnectionType
    {
        Windows,
        SqlServer,
        AzureActiveDirectoryPassword
    }

    /// <summary>
    /// The client authentication method of a non-Windows connection type.
    /// </summary>
    public static SqlAuthenticationMethod GetSqlServerAuthenticationMethod(RepositoryConnectionType type) => type switch
    {
        RepositoryConnectionType.SqlServer => SqlAuthenticationMethod.SqlPassword,
        RepositoryConnectionType.AzureActiveDirectoryPassword => SqlAuthenticationMethod.ActiveDirectoryPassword,
        _ => SqlAuthenticationMethod.NotSpecified
    };
}
