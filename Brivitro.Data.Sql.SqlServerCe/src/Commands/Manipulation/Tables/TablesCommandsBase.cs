/*
 * Adapts the shared table manipulation commands to this provider under the command group
 * "Manipulation.Tables.Tables". The public manual-import update and the two protected information
 * updates each forward their item and transaction to the base class. Each of them replaces the
 * caller's useSuffix with true.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Tables
{
    public class TablesCommandsBase<ConnectionType> : Data.Sql.Base.Commands.Manipulation.Tables.TablesCommandsBase<ConnectionType>, ITablesCommands
        where ConnectionType : DbConnection, new()
    {
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Tables.Tables")
        {
        }

        /// <summary>
        /// Whatever useSuffix the caller passes, the base UpdateTableFromManualImport receives
        /// true.
        /// </summary>
        public override void UpdateTableFromManualImport(Table item, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            base.UpdateTableFromManualImport(item, transaction: transaction, useSuffix: true);
        }

        protected override void UpdateTableInformation(ObjectIdTitleDescriptionCustomFields item,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            base.UpdateTableInformation(item, transaction: transaction, useSuffix: true);
        }

        protected override void UpdateTableInformationWithCustomFields(Table item, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            base.UpdateTableInformationWithCustomFields(item, transaction: transaction, useSuffix: true);
        }
    }
}
