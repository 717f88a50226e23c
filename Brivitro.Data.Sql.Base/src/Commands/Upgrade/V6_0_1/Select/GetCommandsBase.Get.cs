/*
 * Reads the rows that the 6.0.1 upgrade rewrites: each method runs the command GetCommand returns
 * for its own MethodBase and gives back the whole result as a DataTable. UpgradeCommandsBase
 * iterates these tables and expects every row to carry an id column (database_id, module_id,
 * table_id or procedure_id) and a description column.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Select
{
    public class GetCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_1.Select")
        {
        }

        public System.Data.DataTable GetDocumentationsDescriptions(System.Data.Common.DbTransaction transaction = null)
        {
            // The result is a DataTable held in memory, so the caller can issue update commands on
            // the same connection while walking its rows.
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }
        
        public System.Data.DataTable GetModulesDescriptions(System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }
        
        public System.Data.DataTable GetTablesDescriptions(System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }
        
        public System.Data.DataTable GetProceduresDescriptions(System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).Execute();
        }
    }
}
