/*
 * Adds an INT source_id column to 21 repository tables for version 6.0.2. The list includes tables
 * that earlier upgrade steps create: CustomFields and DocumentationCustomFields in 6.0, and
 * ErdNodesColumns in 5.1. AddSourceIdColumns is the only public step, and it calls the private
 * AddSourceIdColumn once per table inside RunTransactionally. Each column goes through
 * AddColumnIfNotExists, so running the step again on a partly upgraded repository skips the tables
 * that already have source_id.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Objects = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Definition
{
    /// <summary>
    /// Adds a source_id column to every listed repository table, each only if it is not already
    /// there.
    /// </summary>
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// The second base argument names this command set with the same
        /// Upgrade.&lt;version&gt;.&lt;part&gt; pattern the other upgrade classes use.
        /// </summary>
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_2.Definition")
        {
        }

        /// <summary>
        /// When the caller passes a transaction, the additions run inside it and commit or roll
        /// back with the caller's other work; with null, RunTransactionally runs them in a
        /// transaction of its own.
        /// </summary>
        public void AddSourceIdColumns(System.Data.Common.DbTransaction transaction = null)
        {
            // One transaction across all tables, so a failure on any table leaves none of them
            // changed.
            RunTransactionally(internalTransaction =>
            {
                AddSourceIdColumn(Columns.ObjectName, internalTransaction);
                AddSourceIdColumn(CustomFields.ObjectName, internalTransaction);
                AddSourceIdColumn(Databases.ObjectName, internalTransaction);
                AddSourceIdColumn(Dependencies.ObjectName, internalTransaction);
                AddSourceIdColumn(DependenciesDescriptions.ObjectName, internalTransaction);
                AddSourceIdColumn(DocumentationCustomFields.ObjectName, internalTransaction);
                AddSourceIdColumn(ErdLinks.ObjectName, internalTransaction);
                AddSourceIdColumn(ErdNodes.ObjectName, internalTransaction);
                AddSourceIdColumn(ErdNodesColumns.ObjectName, internalTransaction);
                AddSourceIdColumn(IgnoredObjects.ObjectName, internalTransaction);
                AddSourceIdColumn(Modules.ObjectName, internalTransaction);
                // Parameters, Procedures and Tables are written through the Objects alias, while
                // the other names resolve through the static import; both refer to the same class,
                // so each name points at the same member either way.
                AddSourceIdColumn(Objects.Parameters.ObjectName, internalTransaction);
                AddSourceIdColumn(Objects.Procedures.ObjectName, internalTransaction);
                AddSourceIdColumn(ProceduresModules.ObjectName, internalTransaction);
                AddSourceIdColumn(Objects.Tables.ObjectName, internalTransaction);
                AddSourceIdColumn(TablesModules.ObjectName, internalTransaction);
                AddSourceIdColumn(TablesRelations.ObjectName, internalTransaction);
                AddSourceIdColumn(TablesRelationsColumns.ObjectName, internalTransaction);
                AddSourceIdColumn(Triggers.ObjectName, internalTransaction);
                AddSourceIdColumn(UniqueConstraints.ObjectName, internalTransaction);
                AddSourceIdColumn(UniqueConstraintsColumns.ObjectName, internalTransaction);
            }, transaction);
        }
        
        // PRIVATE METHODS
        private void AddSourceIdColumn(string tableName, System.Data.Common.DbTransaction transaction = null)
        {
            // No nullability clause is given, so the column takes the server default nullability,
            // which lets existing rows get the column.
            AddColumnIfNotExists(tableName, "source_id", "INT", string.Empty, transaction);
        }
    }
}
