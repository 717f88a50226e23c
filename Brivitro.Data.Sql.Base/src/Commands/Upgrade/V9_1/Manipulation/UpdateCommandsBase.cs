/*
 * Data steps for the 9.1 upgrade. It adds the 9.1.0 version row and marks it stable, and it writes
 * a plain description for one table or one procedure by ID. Each update runs the command keyed to
 * its method, with named parameters.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V9_1.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            base.AddVersionWithReleaseRowWithChecking(9, 1, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            base.SetVersionWithReleaseAsStableWithChecking(9, 1, 0, transaction);
        }

        /// <summary>
        /// Passes the ID as "table_id" and the text as "description_plain" to the command keyed to
        /// this method. The method is virtual, so a subclass can replace it.
        /// </summary>
        public virtual void UpdateTableDescriptionPlain(int tableId, string descriptionPlain, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("description_plain", descriptionPlain)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Works the same way as the table update, but binds "procedure_id" instead.
        /// </summary>
        public virtual void UpdateProcedureDescriptionPlain(int procedureId, string descriptionPlain, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("description_plain", descriptionPlain)
                .ExecuteNonQueryManaged();
        }
    }
}
