/*
 * Drives the whole version 10.0 upgrade by composing three command sets behind IUpgradeCommands:
 * definition, select and update. The constructor gives each set this object's connection. Upgrade
 * then calls their steps in a fixed order inside one RunTransactionally callback, handing the same
 * transaction to every step. The version row is written first and marked stable last, so the
 * stable mark follows every schema and data step in that transaction. Upgrade is virtual, so a
 * subclass can change the sequence.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// SetConnection puts all three sets on this object's Connection. A DbTransaction belongs
        /// to the connection that started it, so commands on another connection could not join the
        /// transaction that Upgrade passes down.
        /// </summary>
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_0")
        {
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
        /// If a step throws, control leaves the callback before SetVersionWithReleaseAsStable, so a
        /// failed run never reaches the stable mark.
        /// </summary>
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Recorded before any schema change, so the version row exists for the whole run.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                DefinitionCommands.CreateColumnValuesTable(internalTransaction);
                DefinitionCommands.CreateTablesStatsTable(internalTransaction);
                DefinitionCommands.CreateConfigurationTable(internalTransaction);
                DefinitionCommands.AddProfilingDataTypeInColumnsTable(internalTransaction);
                DefinitionCommands.AddProfilingDateInColumnsTable(internalTransaction);
                DefinitionCommands.AddRefreshAtImportInColumnsTable(internalTransaction);
                DefinitionCommands.AddRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddStringLenghtVarInColumnsTable(internalTransaction);
                DefinitionCommands.AddStringLenghtAvgInColumnsTable(internalTransaction);
                DefinitionCommands.AddStringLengthMaxInColumnsTable(internalTransaction);
                DefinitionCommands.AddStringLengthMinInColumnsTable(internalTransaction);
                DefinitionCommands.AddStringLengthStddevInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueAvgInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMaxDateInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMaxInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMaxStringInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMinDateInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMinInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueMinStringInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesDefaultRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesDistinctRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesEmptyRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesListModeInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesListRowsCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesNondistinctRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesNullRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueStddevInColumnsTable(internalTransaction);
                DefinitionCommands.AddValuesUniqueValuesRowCountInColumnsTable(internalTransaction);
                DefinitionCommands.AddValueVarInColumnsTable(internalTransaction);
                DefinitionCommands.AddStatsDatetimeInTablesTable(internalTransaction);
                DefinitionCommands.AddStatsRowCountInTablesTable(internalTransaction);
                DefinitionCommands.AddStatsSourceInTablesTable(internalTransaction);

                // This follows CreateConfigurationTable, so the configuration table already exists
                // when its values are inserted.
                UpdateCommands.InsertConfigurationValues(internalTransaction);

                DefinitionCommands.AddPerspectiveNameInDatabases(internalTransaction);
                DefinitionCommands.CreateSessionsTable(internalTransaction);
                DefinitionCommands.AddMissingColumnsInTables(internalTransaction);

                // This is the last step, placed after every definition and data step.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
