/*
 * Classifies a database object for synchronization by running a series of configured SQL commands
 * and returning a one-letter status with a message: "I" for ignored, "N" for new, "S" for
 * synchronized, or "U" for unsynchronized. CheckSynchronization drives the flow: it first runs an
 * existence command for tables or procedures, then the ignored check, then an id lookup and a
 * modification-date comparison. Each command gets the same five parameters from
 * ApplyCommonSynchronizationParameters, including the current user as modified_by, and all of them
 * run on the transaction handed to the callback.
 */
using Brivitro.Data.Base.Commands.Parameters.Types.Enums;
using Brivitro.Data.Base.Interfaces.Synchronization.Checking;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Sql.Base.Commands;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Checking
{
    public class CheckingCommandsBase<ConnectionType> : IdCommands<ConnectionType>, ICheckingCommands where ConnectionType : DbConnection, new()
    {
        public CheckingCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Checking")
        {
        }
        public ValueResult<string> CheckSynchronization(string name, string schema, string objectType, int databaseId, DateTime? dbmsModifyDate, DbTransaction transaction = null)
        {
            // The callback runs through RunTransactionally with the optional caller transaction,
            // and every command below is given internalTransaction, so the existence writes and
            // the later reads share one transaction.
            return RunTransactionally((internalTransaction) =>
            {
                // Starts as "U". It stays "U" when an existing object's date check fails, and for
                // any object type that is neither a table nor a procedure and is not ignored.
                var result = new ValueResult<string>("U", "Object is unsynchronized");

                // The existence command runs for tables and procedures before the ignored check,
                // so it is executed even for objects that end up reported as ignored.
                if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Table))
                {
                    SetTableExist(name, schema, databaseId, objectType, internalTransaction);
                }
                else if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Procedure))
                {
                    SetProcedureExist(name, schema, databaseId, objectType, internalTransaction);
                }

                // The ignored check takes precedence: an ignored object gets "I" without any id
                // lookup or date comparison, whatever its type.
                if (CheckObjectIgnored(name, schema, databaseId, objectType, internalTransaction))
                {
                    result.Result = "I";
                    result.Message = "Object is ignored";
                }
                else
                {
                    if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Table))
                    {
                        int? tableId = GetTableId(name, schema, databaseId, objectType, internalTransaction);
                        // A null id means the table is not known yet, which gives "N". A found id
                        // whose date check returns false leaves the result at "U"; only a found id
                        // plus a passing check gives "S".
                        if (tableId != null)
                        {
                            if (CheckIfTableIsSynchronized(name, schema, databaseId, objectType, dbmsModifyDate, internalTransaction))
                            {
                                result.Result = "S";
                                result.Message = "Table is synchronized";
                            }
                        }
                        else
                        {
                            result.Result = "N";
                            result.Message = "Table is new";
                        }
                    }
                    else if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Procedure))
                    {
                        // Procedures branch the same way as tables: no procedure id gives "N", an
                        // id plus a passing date check gives "S", and otherwise the result stays
                        // "U".
                        int? procedureId = GetProcedureId(name, schema, databaseId, objectType, internalTransaction);
                        if (procedureId != null)
                        {
                            if (CheckIfProcedureIsSynchronized(name, schema, databaseId, objectType, dbmsModifyDate, internalTransaction))
                            {
                                result.Result = "S";
                                result.Message = "Procedure is synchronized";
                            }
                        }
                        else
                        {
                            result.Result = "N";
                            result.Message = "Procedure is new";
                        }
                    }
                }

                return result;
            }, transaction);
        }

        /// <summary>
        /// SetTableExist and SetProcedureExist only execute their command and return nothing; the
        /// count from the non-query is not used.
        /// </summary>
        public void SetTableExist(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            ApplyCommonSynchronizationParameters(command, name, schema, databaseId, objectType)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Returns true when the command's integer scalar is above zero. The DBMS modification date
        /// is added as dbms_modify_date on top of the common parameters and may be null.
        /// </summary>
        public bool CheckIfTableIsSynchronized(string name, string schema, int databaseId, string objectType, DateTime? dbmsModifyDate, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            return ApplyCommonSynchronizationParameters(command, name, schema, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>() > 0;
        }

        public void SetProcedureExist(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            ApplyCommonSynchronizationParameters(command, name, schema, databaseId, objectType)
                .ExecuteNonQueryManaged();
        }

        public bool CheckIfProcedureIsSynchronized(string name, string schema, int databaseId, string objectType, DateTime? dbmsModifyDate, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            return ApplyCommonSynchronizationParameters(command, name, schema, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>() > 0;
        }
        /// <summary>
        /// Returns true when the integer scalar is above zero. Unlike the two date checks, it sends
        /// only the common parameters.
        /// </summary>
        public bool CheckObjectIgnored(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            return ApplyCommonSynchronizationParameters(command, name, schema, databaseId, objectType)
                .ExecuteScalarManaged<int>() > 0;
        }

        /// <summary>
        /// Adds name, schema, database_id, object_type and modified_by, then returns the same
        /// command, so callers can keep adding parameters or execute it directly. modified_by is
        /// read from LoginStrategy on each call.
        /// </summary>
        public DbCommand ApplyCommonSynchronizationParameters(DbCommand command, string name, string schema, int databaseId, string objectType)
        {
            return command
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
        }
    }
}
