/*
 * Carries the ASE connection string and command timeout to the shared configuration base.
 */
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.SapAse.Configuration
{
    public class ConfigurationData : Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            // Records the assembly holding this class as the base configuration's assembly.
            base.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
