/*
 * Holds the settings for SAP HANA connections and passes the connection string and command timeout
 * to the shared base.
 */
namespace Brivitro.DataSources.DbConnection.SapHana.Configuration
{
    public class ConfigurationData : Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout) {
            // Stores this provider's assembly in the base configuration.
            Assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }
    }
}
