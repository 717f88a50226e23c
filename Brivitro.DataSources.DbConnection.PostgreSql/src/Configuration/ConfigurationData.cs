/*
 * Passes the connection string and timeout to the base class, then records the executing assembly
 * as Assembly.
 */
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Configuration;

public class ConfigurationData : DataSources.DbConnection.Configuration.ConfigurationDataBase
{
    public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
    {
        Assembly = Assembly.GetExecutingAssembly();
    }
}
