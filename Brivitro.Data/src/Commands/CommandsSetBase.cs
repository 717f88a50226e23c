/*
 * Holds the four command groups that a caller reaches after the factory builds a set, and maps a
 * database type to a configuration object. The SQL Server family shares one configuration that
 * uses the global command timeout. The compact edition gets its own connection type and a script
 * separator.
 */
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Configuration;
using Brivitro.Data.Tools;
using System;
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    public abstract class CommandsSetBase
    {
        public IParsing Parsing { get; protected set; }
        public SynchronizationCommandsSetBase Synchronization { get; protected set; }
        public ManipulationCommandsSetBase Manipulation { get; protected set; }
        public SelectCommandsSetBase Select { get; protected set; }

        public static Sql.Base.Configuration.ConfigurationDataBase GetConfigutrationData(DatabaseType databaseType, string connectionString)
        {
            ConfigurationDataBase configuration = null;
            // A database type outside the listed cases matches no case, so the method returns
            // null.
            switch (databaseType)
            {
                case DatabaseType.SqlServer:
                case DatabaseType.AzureSQLDatabase:
                case DatabaseType.AzureSQLDataWarehouse:
                    configuration = new ConfigurationData(connectionString, CommandsTimeout.Timeout);
                    break;
                case DatabaseType.SqlServerCe:
                    // The compact edition passes a zero timeout and a batch separator of GO on a
                    // line of its own, with a newline before and after it.
                    configuration = new ConfigurationData(connectionString, typeof(System.Data.SqlServerCe.SqlCeConnection), "CE", 0, Environment.NewLine + "GO" + Environment.NewLine);
                    break;
            }

            return configuration;
        }
    }
}
