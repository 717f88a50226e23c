/*
 * Runs the version-5.1 read queries that list the existing descriptions of documentations,
 * modules, tables and procedures. Each method gets its command through GetCommand with its own
 * reflected method and returns the executed result as a DataTable.
 */
using System.Data;
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands 
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V5_1.Select")
        {
        }

        /// <summary>
        /// UpgradeCommandsBase expects each row to carry a database_id column and a description
        /// column, and the module, table and procedure lists likewise need module_id, table_id or
        /// procedure_id plus description.
        /// </summary>
        public DataTable GetDocumentationsDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }

        public DataTable GetModulesDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }

        public DataTable GetTablesDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }

        public DataTable GetProceduresDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }
    }
}
