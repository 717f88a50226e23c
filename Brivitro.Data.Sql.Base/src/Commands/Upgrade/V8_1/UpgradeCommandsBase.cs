/*
 * Runs the whole V8_1 upgrade as one ordered sequence inside a single transaction, using
 * definition, select and update helpers. The constructor points the three helpers at this object's
 * Connection. Upgrade then interleaves schema changes with data updates, so each data step finds
 * the columns it needs and each tightening step comes after the data that satisfies it. A version
 * row is recorded first and marked stable last, in the same transaction.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_1;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1
{
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V8_1")
        {
            // A DbTransaction belongs to one connection, so the helpers that run under
            // internalTransaction are given this connection before they are used.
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

        /// <summary>
        /// Virtual, so provider subclasses can replace the sequence; the caller's transaction,
        /// possibly null, goes to RunTransactionally, and every step uses the internalTransaction
        /// it supplies.
        /// </summary>
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // add version
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                // set structure
                DefinitionCommands.AddColumnsForHierarchyInColumnsTable(internalTransaction);
                DefinitionCommands.AddItemTypeInColumnsTable(internalTransaction);
                DefinitionCommands.AddLocationInTablesTable(internalTransaction);

                // The class table is created and filled before any step reads class ids from it or
                // points a foreign key at it.
                DefinitionCommands.CreateCustomFieldClassesTable(internalTransaction);
                UpdateCommands.InsertCustomFieldClassesValues(internalTransaction);

                // add custom field class id to custom fields table
                DefinitionCommands.AddCustomFieldClassIdColumnInCustomFieldsTable(internalTransaction);

                // update classes in custom fields
                UpdateCommands.UpdateDefaultCustomFieldsClasses(GetCommands.GetCustomFieldClassId, internalTransaction);
                // These update calls receive GetCustomFieldClassId as a delegate, so they can
                // resolve class codes to ids, and they are given internalTransaction.
                UpdateCommands.UpdateClassificatorCustomFieldsClasses(GetCommands.GetCustomFieldClassId,
                    internalTransaction);
                // All class updates must finish before the column is altered to NOT NULL just
                // below, because that change only works when no custom field row still has a NULL
                // class id.
                UpdateCommands.UpdateCustomFieldsClasses(GetCommands.GetCustomFieldClassId, internalTransaction);

                // update custom fields table structure
                DefinitionCommands.AlterCustomFieldClassIdColumnInCustomFieldsTable(internalTransaction);

                // add classification and domain parameters in classificators
                DefinitionCommands.AddCustomFieldClassColumnsInClassificatorsTable(internalTransaction);
                // Runs after the five classificator class columns and their foreign keys exist,
                // and fills them through the class id lookup.
                UpdateCommands.UpdateClassificatorsDefinitionCustomFieldsClasses(GetCommands.GetCustomFieldClassId,
                    internalTransaction);

                // move version to stable
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
