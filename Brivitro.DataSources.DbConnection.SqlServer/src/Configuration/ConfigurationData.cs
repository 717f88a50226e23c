/*
 * Sets the SQL Server configuration's assembly to the executing assembly and sets its commands
 * separator.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using System;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.SqlServer.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            Assembly = Assembly.GetExecutingAssembly();
            // The separator is GO alone on its own line, between two platform newlines.
            CommandsSeparator = $"{Environment.NewLine}GO{Environment.NewLine}";
        }
    }
}
