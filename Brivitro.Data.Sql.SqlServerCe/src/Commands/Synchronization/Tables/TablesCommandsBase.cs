/*
 * Table synchronization commands bound to the "Synchronization.Tables.Tables" command set. Both
 * overrides pass their arguments straight to the base class except useSuffix, which is always sent
 * as true. Callers therefore cannot select the other form through this type.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Synchronization.Tables
{
    public class TablesCommandsBase<ConnectionType> : Base.Commands.Synchronization.Tables.TablesCommandsBase<ConnectionType>
        , ITablesCommands
        where ConnectionType : DbConnection, new()
    {
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            :base(configurationData, 
                 "Synchronization.Tables.Tables")
        {
        }

        /// <summary>
        /// The caller's useSuffix is ignored; the base update always receives true.
        /// </summary>
        public override void UpdateTable(int tableId, TableForSynchronization item,  DbTransaction transaction = null, bool useSuffix = false)
        {
            base.UpdateTable(tableId, item, transaction, true);
        }

        /// <summary>
        /// Returns the base result as it is, including a null id; useSuffix is forced to true.
        /// </summary>
        public override int? InsertTable(TableForSynchronization item,  bool isProjectFile,  DbTransaction transaction = null, bool useSuffix = false)
        {
            return base.InsertTable(item,  isProjectFile,  transaction, true);
        }
    }
}
