/*
 * Configures a Snowflake data source by passing the connection string and command timeout to the
 * base, then sets Assembly to the assembly that contains this class.
 */
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Snowflake.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            Assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }
    }
}
