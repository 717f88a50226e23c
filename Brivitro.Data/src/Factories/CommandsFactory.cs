/*
 * Chooses the concrete connection class for a database type and returns the matching general or
 * upgrade command set. SQL Server and both Azure SQL types share the Microsoft.Data.SqlClient
 * connection, while the compact edition uses SqlCeConnection.
 */
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Helpers;
using Brivitro.Data.Tools;
using Parsing = Brivitro.Data.Tools.Parsing;

namespace Brivitro.Data.Factories
{
    public abstract class CommandsFactory
    {
        public static CommandsSetBase GetCommands(DatabaseType databaseType, string connectionString)
        {
            // Any other database type matches no case and yields null, so callers must check the
            // result.
            switch (databaseType)
            {
                case DatabaseType.SqlServer:
                case DatabaseType.AzureSQLDatabase:
                case DatabaseType.AzureSQLDataWarehouse:
                    return new CommandsSet<Microsoft.Data.SqlClient.SqlConnection>(databaseType, connectionString);
                case DatabaseType.SqlServerCe:
                    return new CommandsSet<System.Data.SqlServerCe.SqlCeConnection>(databaseType, connectionString);
            }
            return null;
        }

        public static UpgradeCommandsSetBase GetUpgradeCommands(DatabaseType databaseType, string connectionString)
        {
            // This uses the same mapping as GetCommands, so the two switches need the same cases
            // when a database type is added.
            switch (databaseType)
            {
                case DatabaseType.SqlServer:
                case DatabaseType.AzureSQLDatabase:
                case DatabaseType.AzureSQLDataWarehouse:
                    return new UpgradeCommandsSet<Microsoft.Data.SqlClient.SqlConnection>(databaseType, connectionString);
                case DatabaseType.SqlServerCe:
                    return new UpgradeCommandsSet<System.Data.SqlServerCe.SqlCeConnection>(databaseType, connectionString);
            }
            return null;
        }
    }
}
