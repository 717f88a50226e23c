/*
 * Vertica configuration that hands its arguments unchanged to the base and records the provider
 * assembly.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.Vertica.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : 
            base(connectionString, commandsTimeout)
        {
            // This is the assembly containing this class, not the caller's assembly.
            this.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
