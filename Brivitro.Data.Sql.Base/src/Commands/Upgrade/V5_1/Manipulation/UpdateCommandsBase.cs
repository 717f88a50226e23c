/*
 * Issues the version-5.1 data updates: it records the version row, marks it stable, and writes a
 * search text for one documentation, module, table or procedure at a time. Each update method gets
 * its command through GetCommand with its own reflected method, binds an id and the search text,
 * and runs the command as a non-query, inside the caller's transaction when one is given.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : Commands.Upgrade.Common.CommonCommands<ConnectionType>, 
        IUpdateCommands where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V5_1.Manipulation")
        {
        }

        public void AddVersionRow(DbTransaction transaction)
        {
            // The version is fixed at 5 and 1 here, so this object only ever records that one
            // version.
            this.AddVersionRowWithChecking(5, 1, transaction);
        }

        public void SetVersionAsStable(DbTransaction transaction)
        {
            this.SetVersionAsStableWithChecking(5, 1, transaction);
        }


        /// <summary>
        /// The id is bound as database_id, not as a documentation-named parameter, and
        /// UpgradeCommandsBase reads that same column from the documentation rows. The lookup
        /// passes GetCurrentMethod, so renaming this method changes the method GetCommand receives.
        /// </summary>
        public virtual void UpdateDocumentationDescriptionSearch(int documentationId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction, useSuffix)
                .AddParameter("database_id", documentationId)
                .AddParameter("description_search", descriptionSearch)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// UpgradeCommandsBase calls each of the four update methods with useSuffix set to true,
        /// although the default here is false.
        /// </summary>
        public virtual void UpdateModuleDescriptionSearch(int moduleId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction, useSuffix)
                .AddParameter("module_id", moduleId)
                .AddParameter("description_search", descriptionSearch)
                .ExecuteNonQueryManaged();
        }

        public virtual void UpdateTableDescriptionSearch(int tableId, string descriptionSearch, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction, useSuffix)
                .AddParameter("table_id", tableId)
                .AddParameter("description_search", descriptionSearch)
                .ExecuteNonQueryManaged();
        }

        public virtual void UpdateProcedureDescriptionSearch(int procedureId, string descriptionSearch, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction, useSuffix)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("description_search", descriptionSearch)
                .ExecuteNonQueryManaged();
        }
    }
}
