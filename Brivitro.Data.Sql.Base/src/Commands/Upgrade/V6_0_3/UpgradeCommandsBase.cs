/*
 * Applies the 6.0.3 upgrade by driving three command sets over one connection. The constructor
 * points the definition, select and update sets at this object's Connection. Upgrade then runs,
 * inside RunTransactionally, the version row insert, the fk_type, pk_type and dbms_version column
 * additions, and the stable mark, in that order. A caller may pass its own transaction, which is
 * handed to RunTransactionally together with the steps.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3
{
    /// <summary>
    /// Runs the 6.0.3 upgrade: relation type columns and the DBMS version column between the
    /// version row and the stable mark.
    /// </summary>
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Takes the concrete 6.0.3 command sets but stores them behind the version's interfaces,
        /// so Upgrade reaches only the interface methods.
        /// </summary>
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, $"Upgrade.V6_0_3")
        {
            // Each set is bound to this object's Connection before it is stored, so every step
            // Upgrade runs goes over the connection the transaction belongs to.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }
        
        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }
        
        public virtual void Upgrade(System.Data.Common.DbTransaction transaction = null)
        {
            // All steps share one transaction, so the version is never marked stable with only
            // part of the columns added.
            RunTransactionally(internalTransaction =>
            {
                // The version row is added first, so a failure in any later column step undoes it
                // as well.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                // fk_type and pk_type go on the same relations table, and each call checks for its
                // own column, so a rerun skips whichever already exists.
                DefinitionCommands.AddFkTypeColumn(internalTransaction);
                DefinitionCommands.AddPkTypeColumn(internalTransaction);
                DefinitionCommands.AddDbmsVersionColumn(internalTransaction);
                // The stable mark comes last and is reached only after all three column steps
                // return without throwing.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
