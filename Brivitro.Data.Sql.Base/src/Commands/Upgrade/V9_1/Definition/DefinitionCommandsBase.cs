/*
 * Schema step for the 9.1 upgrade. It adds a nullable "connection_role" column to the databases
 * table, and only if that column is not there already.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V9_1.Definition")
        {
        }

        public void AddConnectionRoleInDatabasesTable(DbTransaction transaction = null)
        {
            // The column is nvarchar(100), defaults to NULL and allows NULL, so existing rows need
            // no value.
            AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName, "connection_role", "nvarchar(100)", "DEFAULT (NULL) NULL", transaction);
        }
    }
}
