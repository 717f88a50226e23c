/*
 * Oracle configuration that hands the connection string and command timeout to the base class.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Oracle.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString,
            commandsTimeout)
        {
            // GetExecutingAssembly returns the assembly holding this code, not the caller's.
            Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
