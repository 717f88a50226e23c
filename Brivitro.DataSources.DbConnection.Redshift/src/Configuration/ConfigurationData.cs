/*
 * Passes the connection string and command timeout to the base configuration, and records an
 * assembly.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Npgsql;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.Redshift.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout) 
        {
            // GetExecutingAssembly returns the assembly holding this constructor, not the
            // caller's.
            this.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
