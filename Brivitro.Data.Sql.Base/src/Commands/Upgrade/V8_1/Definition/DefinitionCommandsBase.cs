/*
 * Adds the V8_1 schema for column hierarchy, item types, table location and custom field classes.
 * Most methods make one to three inherited add, alter or foreign key calls against a table named
 * through DatabaseHelper. Column additions pass the table, the column name, a type, and a trailing
 * clause that holds the default and nullability. CreateCustomFieldClassesTable runs a stored
 * command that it selects through its own MethodBase. The foreign key methods point at
 * custom_field_classes, so that table has to exist before they run. Every method takes an optional
 * transaction and forwards it to each call.
 */
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Definition
{
    public class DefinitionCommandsBase<ConnectionType>: CommonCommands<ConnectionType>, Data.Base.Interfaces.Upgrade.V8_1.Definition.IDefinitionCommands
        where ConnectionType: DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V8_1.Definition")
        {}

        /// <summary>
        /// parent_id is a nullable self-reference: its foreign key points from the columns table
        /// back to that same table's id column, so one column row can name another as its parent.
        /// </summary>
        public void AddColumnsForHierarchyInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(DatabaseHelper.Objects.Columns.ObjectName, "parent_id",
                "int NULL", string.Empty, transaction);
            AddForeignKeyConstraintIfNotExists(DatabaseHelper.Objects.Columns.ObjectName, "FK_columns_column_parent_columns",
                "parent_id", DatabaseHelper.Objects.Columns.ObjectName, Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects.Columns.IdColumnName,
                DefaultForeignKeyAdditional, transaction);

            AddColumnIfNotExists(DatabaseHelper.Objects.Columns.ObjectName, "path", 
                "nvarchar(4000) NULL", string.Empty, transaction);
            // path is nullable and level defaults to 1, so rows already present get a value when
            // the NOT NULL clause is applied.
            AddColumnIfNotExists(DatabaseHelper.Objects.Columns.ObjectName, "level",
                "int", "DEFAULT (1) NOT NULL", transaction);
        }

        public void AddItemTypeInColumnsTable(DbTransaction transaction = null)
        {
            // The 'COLUMN' default fills item_type on existing rows, which lets the column be
            // added as NOT NULL to a table that already has data.
            AddColumnIfNotExists(DatabaseHelper.Objects.Columns.ObjectName, "item_type",
                "nvarchar(100)", "DEFAULT ('COLUMN') NOT NULL", transaction);
        }

        public void AddLocationInTablesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(DatabaseHelper.Objects.Tables.ObjectName, "location",
                "nvarchar(4000)", "NULL", transaction);
        }

        public void CreateCustomFieldClassesTable(DbTransaction transaction = null)
        {
            // Creation is skipped when the table is already there, so running this step again does
            // not try to create it a second time.
            if (!CheckIfTableExists(DatabaseHelper.Objects.CustomFieldClasses.ObjectName, transaction))
            {
                // The command is selected from this method's MethodBase, so the statement that
                // runs is tied to this method; false is passed as GetCommand's third argument.
                GetCommand(MethodBase.GetCurrentMethod(), transaction, false).ExecuteNonQueryManaged();
            }
        }

        public void AddCustomFieldClassIdColumnInCustomFieldsTable(DbTransaction transaction = null)
        {
            // Added as nullable so existing custom field rows can take the column before any class
            // id is known; AlterCustomFieldClassIdColumnInCustomFieldsTable tightens it later.
            AddColumnIfNotExists(DatabaseHelper.Objects.CustomFields.ObjectName, "custom_field_class_id",
               "int", "NULL", transaction);
        }

        public void AlterCustomFieldClassIdColumnInCustomFieldsTable(DbTransaction transaction = null)
        {
            // Changing the column to NOT NULL only works once every row holds a value; the foreign
            // key then ties it to custom_field_class_id in custom_field_classes.
            AlterColumnWithChecking(DatabaseHelper.Objects.CustomFields.ObjectName, "custom_field_class_id",
               "int NOT NULL", transaction);
            AddForeignKeyConstraintIfNotExists(DatabaseHelper.Objects.CustomFields.ObjectName, "FK_custom_fields_custom_field_classes",
                "custom_field_class_id", DatabaseHelper.Objects.CustomFieldClasses.ObjectName, "custom_field_class_id",
                DefaultForeignKeyAdditional, transaction);
        }

        public void AddCustomFieldClassColumnsInClassificatorsTable(DbTransaction transaction = null)
        {
            // All ten calls (five columns plus five foreign keys) run in the one transaction from
            // RunTransactionally, which receives the caller's transaction, possibly null.
            RunTransactionally(internalTransaction =>
            {
                // Covers slots 1 to 5; for i = 3 this adds custom_field_3_class_id and then
                // FK_classificators_custom_fields_classes_3 on it.
                for (int i = 1; i <= 5; i++)
                {
                    AddCustomFieldClassColumnInClassificatorsTable(i, internalTransaction);
                    // A column must exist before a foreign key can use it, hence this order inside
                    // each iteration.
                    AddCustomFieldClassColumnForeignKeyConstraintInClassificatorsTable(i, internalTransaction);
                }
            }, transaction);
        }

        protected void AddCustomFieldClassColumnInClassificatorsTable(int customFieldId, DbTransaction transaction = null)
        {
            // The column name is built from the number; it is a nullable int so existing
            // classificator rows need no value.
            AddColumnIfNotExists(DatabaseHelper.Objects.Classificators.ObjectName, string.Format("custom_field_{0}_class_id", customFieldId),
               "int", "NULL", transaction);
        }

        protected void AddCustomFieldClassColumnForeignKeyConstraintInClassificatorsTable(int customFieldId, DbTransaction transaction = null)
        {
            // The constraint name and column name carry the same number, and both reference
            // custom_field_class_id in custom_field_classes.
            AddForeignKeyConstraintIfNotExists(DatabaseHelper.Objects.Classificators.ObjectName, string.Format("FK_classificators_custom_fields_classes_{0}", customFieldId),
                string.Format("custom_field_{0}_class_id", customFieldId), DatabaseHelper.Objects.CustomFieldClasses.ObjectName, "custom_field_class_id",
                DefaultForeignKeyAdditional, transaction);
        }
    }
}
