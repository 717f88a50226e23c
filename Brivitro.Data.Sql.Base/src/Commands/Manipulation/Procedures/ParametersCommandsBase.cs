/*
 * Writes procedure-parameter records: it inserts and updates manually entered parameters, updates
 * a parameter's description and custom fields, and deletes one or many parameters along with their
 * custom-field values. Each method gets its command from GetCommand, keyed by the calling method's
 * MethodBase. It binds named values, including the current user name from LoginStrategy, and
 * executes the command. Steps that must stay together run in a lambda passed to
 * RunTransactionally, along with the caller's transaction or null.
 */
using System.Linq;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Support.Extensions;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures
{
    public class ParametersCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, IParametersCommands
        where ConnectionType : DbConnection, new()
    {
        public ParametersCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData: configurationData, commandsPrefix: "Manipulation.Procedures.Parameters")
        {
        }

        public void UpdateParameterWithCustomFields(Brivitro.Data.Base.Commands.Parameters.Types.Parameter item, DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod called inside it would return
            // the lambda's own method rather than UpdateParameterWithCustomFields, and GetCommand
            // would receive the wrong key.
            MethodBase method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                DbCommand command = GetCommand(method, internalTransaction)
                   .AddParameter("parameter_id", item.ParameterId)
                   .AddParameter("description", item.Description)
                   .AddParameter("modified_by", LoginStrategy.GetUserName());
                // The custom-field values go onto the same command, so this call must come before
                // execution.
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
                // Runs on the same internalTransaction as the row update, so the parameter row and
                // its custom-field values are written as one unit.
                UpdateAllCustomFieldValues(item.ParameterId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        public void DeleteParameters(int[] ids, DbTransaction transaction = null)
        {
            // Each id becomes an ObjectId with only BaseId set, so ids {3, 7} give two ObjectIds,
            // and an empty array gives an empty one. A null array throws ArgumentNullException
            // from Select.
            var idsArray = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();
            // DeleteParameter is passed as the per-item delegate, and the caller's transaction is
            // passed along.
            this.RunTransactionally<ObjectId>(DeleteParameter, idsArray, transaction);
        }

        public void DeleteParameter(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteParameterParameter(id, internalTransaction);
                // Custom-field values are removed under the literal object type "PARAMETER" after
                // the row delete, inside the same internal transaction.
                DeleteCustomFieldsObjectsValues(id.BaseId, "PARAMETER", internalTransaction);
            }, transaction);
        }

        private void DeleteParameterParameter(ObjectId id, DbTransaction transaction = null)
        {
            // Only id.BaseId is bound, as object_id.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("object_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        public int? InsertManualParameter(Brivitro.Data.Base.Commands.Parameters.Types.Parameter item, bool isProjectFile, DbTransaction transaction = null)
        {
            MethodBase method = MethodInfo.GetCurrentMethod();
            // The identity produced by the insert is the result. Both created_by and modified_by
            // get the same current user name.
            return RunTransactionally(internalTransaction =>
            {
                DbCommand command = GetCommand(method, internalTransaction)
                    .AddParameter("procedure_id", item.ProcedureId)
                    .AddParameter("ordinal_position", item.OrdinalPosition)
                    .AddParameter("parameter_mode", item.ParameterMode)
                    .AddParameter("name", item.Name)
                    .AddParameter("description", item.Description)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("data_length", item.DataLength)
                    .AddParameter("status", item.Status)
                    .AddParameter("source", item.Source)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();
                // Reads the identity inside the same transaction as the insert, for the Parameters
                // object name, and passes isProjectFile through.
                return GetIdentity(internalTransaction, Parameters.ObjectName, isProjectFile);
            }, transaction);
        }

        /// <summary>
        /// Unlike the other writers, this does not use RunTransactionally: the command runs
        /// directly with the caller's transaction, which may be null.
        /// </summary>
        public void UpdateManualParameter(Brivitro.Data.Base.Commands.Parameters.Types.Parameter item, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("parameter_mode", item.ParameterMode)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddParameter("datatype", item.DataType)
                .AddParameter("data_length", item.DataLength)
                .AddParameter("status", item.Status)
                .AddParameter("source", item.Source)
                .AddParameter("parameter_id", item.ParameterId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);
            command.ExecuteNonQueryManaged();
        }
    }
}
