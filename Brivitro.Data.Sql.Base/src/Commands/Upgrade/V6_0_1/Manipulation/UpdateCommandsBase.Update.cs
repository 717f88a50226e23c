/*
 * Performs the data-writing steps of the 6.0.1 upgrade on the connection that UpgradeCommandsBase
 * assigns through SetConnection. Two methods record a version row and later mark it stable through
 * checked helpers inherited from CommonCommands, passing 6, 0, 1. The four description methods
 * each get a command from GetCommand using their own MethodBase, bind an id and a converted text,
 * and execute it without reading results. They run once per row, called from the upgrade loop that
 * walks the output of the matching Select command.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_1.Manipulation")
        {
        }

        /// <summary>
        /// Upgrade calls this right after adding the release column. It pairs it with
        /// SetVersionWithReleaseAsStable, which runs last in the same transaction, so the version
        /// row exists before it is marked.
        /// </summary>
        public void AddVersionWithReleaseRow(System.Data.Common.DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(6, 0, 1, transaction);
        }

        public void SetVersionWithReleaseAsStable(System.Data.Common.DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(6, 0, 1, transaction);
        }
        
        /// <summary>
        /// The id is bound as database_id, the same column name UpgradeElements reads from each
        /// documentation row. The other three methods bind module_id, table_id and procedure_id.
        /// </summary>
        public virtual void UpdateDocumentationDescriptionPlain(int documentationId, string descriptionSearch, System.Data.Common.DbTransaction transaction = null)
        {
            // The command comes from handing GetCommand this method's own MethodBase rather than
            // inline SQL, so renaming the method changes what GetCommand receives.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .AddParameter("description_plain", descriptionSearch)
                .ExecuteNonQueryManaged();
        }
        
        public virtual void UpdateModuleDescriptionPlain(int moduleId, string descriptionSearch, System.Data.Common.DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("description_plain", descriptionSearch)
                .ExecuteNonQueryManaged();
        }
        
        public virtual void UpdateTableDescriptionPlain(int tableId, string descriptionSearch, System.Data.Common.DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("description_plain", descriptionSearch)
                .ExecuteNonQueryManaged();
        }
        
        public virtual void UpdateProcedureDescriptionPlain(int procedureId, string descriptionSearch, System.Data.Common.DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("description_plain", descriptionSearch)
                .ExecuteNonQueryManaged();
        }
    }
}
