/*
 * Writes a procedure's parameter list into the repository through configured SQL commands.
 * SynchronizeParameters resolves the procedure id, then passes each item to SynchronizeParameter
 * or, for a newly added database, to SynchronizeParameterIsDbAdded. The per-item path does one of
 * three things: it skips an unchanged parameter, updates one found by name, or inserts a new one.
 * Inserts and updates also write the parameter's custom field values. When the database is not
 * newly added, a status command runs before the items and a delete command after them, both scoped
 * to the procedure id.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Log;
using Brivitro.Shared.Tools;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures
{
    public class ParametersCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IParametersCommands where ConnectionType : DbConnection, new()
    {
        public ParametersCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Procedures.Parameters")
        {
        }

        /// <summary>
        /// Looks a parameter up by name, sending the int argument as procedure_id.
        /// SynchronizeParameter treats a null result as not found.
        /// </summary>
        public int? GetParameterId(string name, int parameterId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("procedure_id", parameterId)
                .ExecuteScalarManaged<int?>();
        }

        public int SynchronizeParameters(ParameterForSynchronization[] items, string procedureName, string schema, int databaseId,
            bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransacton) =>
            {
                // The lookup is made with a null object type. An unknown procedure returns -2 with
                // nothing written; otherwise the method returns 0.
                int? procedureId = GetProcedureId(procedureName, schema, databaseId, (string)null, internalTransacton);
                if (procedureId == null)
                {
                    return -2;
                }

                // Skipped for a newly added database; otherwise the status command runs before any
                // item is written.
                if(!isDbAdded)
                {
                    SetParametersSynchronizationStatus((int)procedureId, internalTransacton);
                }
                // A null or empty items array skips the per-item pass, but the status and delete
                // commands still run when isDbAdded is false. For example, an existing procedure
                // with an empty parameter list still gets SetParametersAsDeleted.
                if (items?.Length > 0)
                {
                    if (isDbAdded)
                    {
                        // ActionDataWithCommonParam pairs the per-item method with the procedure
                        // id and the item array. A newly added database goes straight to inserts,
                        // with no unchanged check and no id lookup.
                        RunTransactionally(internalTransacton, new ActionDataWithCommonParam<int, ParameterForSynchronization>(SynchronizeParameterIsDbAdded, (int)procedureId, items));
                    }
                    else
                    {
                        RunTransactionally(internalTransacton, new ActionDataWithCommonParam<int, ParameterForSynchronization>(SynchronizeParameter, (int)procedureId, items));
                    }
                }
                // Runs only after every item has been written, with the caller's updateId.
                if (!isDbAdded)
                {
                    SetParametersAsDeleted((int)procedureId, updateId, internalTransacton);
                }
                return 0;
            }, transaction);
        }

        public void SetParametersSynchronizationStatus(int procedureId, DbTransaction transaction = null)
        {
            var command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            command
                .AddParameter("procedure_id", procedureId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void SynchronizeParameter(int procedureId, ParameterForSynchronization item, DbTransaction transaction)
        {
            RunTransactionally((internalTransacton) =>
            {
                // An unchanged parameter is left alone. Otherwise the parameter is matched by name
                // to choose between update and insert, so a parameter whose name changed is looked
                // up under the new name.
                if (!CheckParameterExistWithoutChanges(procedureId, item, transaction))
                {
                    int? parameterId = GetParameterId(item.Name, procedureId, transaction);
                    if (parameterId != null)
                    {
                        UpdateParameter((int)parameterId, item, transaction);
                    }
                    else
                    {
                        InsertParameter(procedureId, item, transaction);
                    }
                }
                return;
            }, transaction);
        }

        public void SynchronizeParameterIsDbAdded(int procedureId, ParameterForSynchronization item, DbTransaction transaction)
        {
            RunTransactionally(
                internalTransacton =>
                {
                    InsertParameter(procedureId, item, transaction);
                }, transaction);
        }

        /// <summary>
        /// Sends every compared column. The result is true when the non-query reports a count above
        /// zero, and that result is what makes SynchronizeParameter skip the write.
        /// </summary>
        public bool CheckParameterExistWithoutChanges(int procedureId, ParameterForSynchronization item, DbTransaction transaction = null)
        {
            var command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            command
                .AddParameter("procedure_id", procedureId)
                .AddParameter("name", item.Name)
                .AddParameter("position", item.Position)
                .AddParameter("datatype", item.DataType)
                .AddParameter("description", item.Description)
                .AddParameter("data_length", item.DataLength)
                .AddParameter("parameter_mode", item.ParameterMode);
            return command.ExecuteNonQueryManaged() > 0;
        }

        public void UpdateParameter(int parameterId, ParameterForSynchronization item, DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod called inside it would report
            // the lambda rather than UpdateParameter, and that MethodInfo is what GetCommand
            // receives.
            var currentMethod = System.Reflection.MethodInfo.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(currentMethod, internalTransaction);
                command
                    .AddParameter("parameter_id", parameterId)
                    .AddParameter("name", item.Name)
                    .AddParameter("position", item.Position)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("description", item.Description)
                    .AddParameter("data_length", item.DataLength)
                    .AddParameter("parameter_mode", item.ParameterMode)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom field parameters are added to the same command before it executes; the
                // separate custom field values are written after the row update.
                SetCustomFieldsForUpdate(command, item, false);
                
                command.ExecuteNonQueryManaged();
                // Custom field values are keyed by the parameter id passed in.
                UpdateAllCustomFieldValues(parameterId, item.ObjectType, item.CustomFields, false, internalTransaction);

            }, transaction);
        }

        public void InsertParameter(int procedureId, ParameterForSynchronization item, DbTransaction transaction = null)
        {
            var currentMethod = System.Reflection.MethodInfo.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(currentMethod, internalTransaction);
                // Both created_by and modified_by take the current user name.
                command
                    .AddParameter("procedure_id", procedureId)
                    .AddParameter("name", item.Name)
                    .AddParameter("position", item.Position)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("description", item.Description)
                    .AddParameter("data_length", item.DataLength)
                    .AddParameter("parameter_mode", item.ParameterMode)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();
                // Must follow the insert within the same internalTransaction, because the new id
                // it reads keys the custom field values written next.
                var identity = GetIdentity(internalTransaction, false);
                InsertAllCustomFieldValues(identity, item.ObjectType, item.CustomFields, internalTransaction);

                return;
            }, transaction);
        }

        /// <summary>
        /// Receives updateId from SynchronizeParameters together with the procedure id; the current
        /// user is sent as modified_by.
        /// </summary>
        public void SetParametersAsDeleted(int procedureId, int updateId, DbTransaction transaction = null)
        {
            var command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            command
                .AddParameter("procedure_id", procedureId)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
