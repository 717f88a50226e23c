/*
 * Read commands for the 9.1 upgrade. Each method runs the command keyed to it and returns the
 * result as a DataTable, one for table descriptions and one for procedure descriptions.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1;
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V9_1.Select")
        {
        }

        /// <summary>
        /// The caller reads "table_id" and "description" from each row, so the query has to return
        /// columns with those names.
        /// </summary>
        public DataTable GetTablesDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .Execute();
        }

        /// <summary>
        /// The caller reads "procedure_id" and "description" from each row.
        /// </summary>
        public DataTable GetProceduresDescriptions(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .Execute();
        }
    }
}
