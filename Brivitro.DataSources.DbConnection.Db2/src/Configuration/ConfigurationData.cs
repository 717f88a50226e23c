/*
 * Builds the Db2 configuration from a connection string and command timeout, and records this
 * executing assembly on the base.
 */
using System.Data.Odbc;
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Db2.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString,  commandsTimeout)
        {
            this.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
