// Stand-in for SQL Server's client (SqlAuthenticationMethod), handing on to PostgreSQL: the
// connection string keeps the method; PostgreSQL logs in with User ID and Password (or the OS user
// for Integrated Security), as PostgresConnectionString maps it.
namespace Microsoft.Data.SqlClient
{
    public enum SqlAuthenticationMethod
    {
        NotSpecified = 0,
        SqlPassword,
        ActiveDirectoryPassword,
        ActiveDirectoryIntegrated,
        ActiveDirectoryInteractive,
        ActiveDirectoryServicePrincipal,
        ActiveDirectoryDeviceCodeFlow,
        ActiveDirectoryManagedIdentity,
        ActiveDirectoryMSI,
        ActiveDirectoryDefault,
    }
}
