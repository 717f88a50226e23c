/*
 * Passes the connection string and command timeout to the shared base and records this provider's
 * assembly as Assembly.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.MySql.Configuration;

public class ConfigurationData : ConfigurationDataBase
{
    public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
    {
        this.Assembly = Assembly.GetExecutingAssembly();
    }
}
