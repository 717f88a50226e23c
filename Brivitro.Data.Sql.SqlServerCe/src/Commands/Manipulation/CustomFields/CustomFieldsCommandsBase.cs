/*
 * Writes the values of one custom field into custom_fields_values, choosing the write path from
 * the connection type the class is built for. With SqlConnection the values are staged in an
 * in-memory DataTable and pushed with SqlBulkCopy inside the transaction that RunTransactionally
 * supplies. Any other connection type goes to InsertAllCustomFieldValuesByBulkInserts. Progress is
 * reported through executionParameters.UpdateProgressAction while rows are staged and copied. A
 * Cancel answer at any of those points sets TransactionStatus to Rollback and stops the work.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Linq;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Configuration;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.CustomFields
{
    public class CustomFieldsCommandsBase<ConnectionType> : Data.Sql.Base.Commands.Manipulation.CustomFields.CustomFieldsCommandsBase<ConnectionType>,
        ICustomFieldsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Provider-specific overrides of the base class's maximum value length and batch size.
        /// </summary>
        protected override int MaxValueLength { get; set; } = 100;
        protected override int BatchSize { get; set; } = 250;

        public CustomFieldsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.CustomFields")
        {
        }

        protected override void InsertAllCustomFieldValues(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
        {
            // The choice depends on the generic argument, not on the runtime connection object, so
            // a class built with ConnectionType = SqlConnection always takes the bulk copy path.
            if (typeof(ConnectionType) == typeof(SqlConnection))
            {
                AddAllCustomFieldsValuesBySqlBulkCopy(executionParameters, customField, singleValues, transaction);
            }
            else
            {
                InsertAllCustomFieldValuesByBulkInserts(executionParameters, customField, singleValues, transaction);
            }
        }

        private void AddAllCustomFieldsValuesBySqlBulkCopy(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
        {
            this.RunTransactionally((DbTransaction internalTransaction) =>
            {
                if (typeof(ConnectionType) != typeof(SqlConnection))
                {
                    throw new NotSupportedException("Provided connection is not supported. Only SqlConnection is supported.");
                }

                // Each progress check uses ?., so a null executionParameters, a null
                // UpdateProgressAction or a null result counts as not cancelled and the load goes
                // on.
                if (executionParameters?.UpdateProgressAction?.Invoke(0, singleValues.Length, "Loading field " + customField.Title + " values")?.Cancel == true)
                {
                    executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                    return;
                }

                // No ColumnMappings are set, so SqlBulkCopy matches these columns to the
                // destination by position; the id column is declared for that reason but is never
                // assigned in the loop.
                var dataTable = new DataTable("custom_fields_values");
                dataTable.Columns.Add("id", typeof(int));
                dataTable.Columns.Add("custom_field_id", typeof(int));
                dataTable.Columns.Add("object_type", typeof(string));
                dataTable.Columns.Add("object_id", typeof(int));
                dataTable.Columns.Add("value", typeof(string));

                for (long index = 0; index < singleValues.Length; index++)
                {
                    ValueOfCustomField singleValue = singleValues[index];
                    DataRow newRow = dataTable.NewRow();
                    newRow["custom_field_id"] = customField.CustomFieldId;
                    newRow["object_type"] = singleValue.ObjectTypeIdValue.ObjectType;
                    newRow["object_id"] = singleValue.ObjectTypeIdValue.Id;
                    // Surrounding whitespace is trimmed before storing; the ?. keeps a null value
                    // from throwing here.
                    newRow["value"] = singleValue.Value?.Trim();
                    dataTable.Rows.Add(newRow);
                    
                    // Progress is reported after each staged row with the zero-based index, so for
                    // 3 values the calls pass 0, 1 and 2 against a total of 3.
                    if (executionParameters?.UpdateProgressAction?.Invoke(index, singleValues.Length, "Loading field " + customField.Title + " values")?.Cancel == true)
                    {
                        executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                        return;
                    }
                }

                if (executionParameters?.UpdateProgressAction?.Invoke(0, dataTable.Rows.Count, "Saving field " + customField.Title + " values")?.Cancel == true)
                {
                    executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                    return;
                }

                // With no values the loop is skipped and the "Saving" progress is still reported
                // once, but no SqlBulkCopy is created and nothing is written.
                if (singleValues.Length == 0)
                {
                    return;
                }
                // TableLock takes a bulk update lock on the destination for the copy, and passing
                // the transaction's connection and SqlTransaction makes the rows part of the
                // transaction that RunTransactionally manages.
                var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, SqlBulkCopyOptions.TableLock, internalTransaction as SqlTransaction);
                bulkCopy.BulkCopyTimeout = 5 * 60; // 5 minutes
                bulkCopy.DestinationTableName = "custom_fields_values";

                // SqlRowsCopied fires after each 10 rows, so a 25-row table reports progress at 10
                // and 20 only.
                bulkCopy.NotifyAfter = 10;
                bulkCopy.SqlRowsCopied += (object s, SqlRowsCopiedEventArgs e) =>
                {
                    if (executionParameters?.UpdateProgressAction?.Invoke(e.RowsCopied, dataTable.Rows.Count, "Saving field " + customField.Title + " values")?.Cancel == true)
                    {
                        executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                        // Setting Abort makes WriteToServer stop and throw
                        // OperationAbortedException, which is caught below.
                        e.Abort = true;
                        return;
                    }
                };

                // The abort exception is swallowed so the lambda ends normally; the cancellation
                // reaches the caller only through TransactionStatus being set to Rollback.
                try
                {
                    bulkCopy.WriteToServer(dataTable);
                }
                catch (OperationAbortedException) { }
            }, transaction);
        }
    }
}
