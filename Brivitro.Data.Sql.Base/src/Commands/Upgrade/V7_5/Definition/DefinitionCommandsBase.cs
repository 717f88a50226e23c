/*
 * Schema steps for the 7.5 upgrade. Each classificator table is created only when it does not
 * exist yet, and the SQL comes from GetCommand keyed to the calling method. Nullable custom field
 * columns field40 to field100 are added to ten metadata tables, one column at a time, and each
 * column is added only if it is absent.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_5.Definition")
        {
        }

        public void AddCustomFieldColumns(DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                // The loop runs from 40 to 100 inclusive, so it adds 61 columns per table. With
                // ten tables that is 610 AddColumnIfNotExists calls, and all of them run under one
                // transaction.
                for (int i = 40; i <= 100; i++)
                {
                    AddCustomFieldColumn(DatabaseHelper.Objects.Databases.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Tables.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.UniqueConstraints.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Triggers.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.TablesRelations.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Procedures.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Parameters.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Modules.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.GlossaryTerms.ObjectName, i, internalTransaction);
                    AddCustomFieldColumn(DatabaseHelper.Objects.Columns.ObjectName, i, internalTransaction);
                }
            }, transaction);
        }

        public void CreateClassificatorsTable(DbTransaction transaction = null)
        {
            // The existence check lets the upgrade run again on a database that already has the
            // table, without failing on a duplicate create.
            if (!CheckIfTableExists(DatabaseHelper.Objects.Classificators.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void CreateClassificatorRulesTable(DbTransaction transaction = null)
        {
            if (!CheckIfTableExists(DatabaseHelper.Objects.ClassificatorRules.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void CreateClassificatorMasksTable(DbTransaction transaction = null)
        {
            if (!CheckIfTableExists(DatabaseHelper.Objects.ClassificatorMasks.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Builds the column name from the number, so 40 gives "field40", always as nvarchar(4000)
        /// NULL. Because of the if-not-exists check, a column that is already there is left
        /// unchanged.
        /// </summary>
        protected void AddCustomFieldColumn(string tableName, int customFieldColumnNumber, DbTransaction transaction = null)
        {
            AddColumnIfNotExists(tableName, $"field{customFieldColumnNumber}", "nvarchar(4000)", "NULL", transaction);
        }
    }
}
