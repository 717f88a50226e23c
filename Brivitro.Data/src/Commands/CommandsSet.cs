/*
 * Builds the command groups for one database type and connection string. It picks a parser by
 * database type, then creates the synchronization, manipulation and select command sets, all typed
 * to the same connection class.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Tools;
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    public class CommandsSet<ConnectionType> : CommandsSetBase where ConnectionType : DbConnection, new()
    {
        public CommandsSet(DatabaseType databaseType, string connectionString)
        {
            this.Parsing = Tools.Parsing.GetParsing(databaseType);
            this.Synchronization = new SynchronizationCommandsSet<ConnectionType>(databaseType, connectionString);
            this.Manipulation = new ManipulationCommandsSet<ConnectionType>(databaseType, connectionString);
            this.Select = new SelectCommandsSet<ConnectionType>(databaseType, connectionString);
        }
    }
}
