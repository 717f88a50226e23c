/*
 * Creates or updates a procedure row in the repository through configured SQL commands and returns
 * its id. SynchronizeProcedure chooses the path. For a newly added database it inserts straight
 * away; otherwise it looks the procedure up and updates a match, or inserts when there is none.
 * Insert and update each add custom field columns to their command and then write the custom field
 * values keyed by the procedure id. UpdateProcedure and InsertProcedure are virtual and take a
 * useSuffix flag that is passed on to GetCommand.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Log;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IProceduresCommands where ConnectionType : DbConnection, new()
    {
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Procedures.Procedures")
        {
        }
        
        public int SynchronizeProcedure(int databaseId, ProcedureForSynchronization item, bool isDbAdded,
            bool isProjectFile = false, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransaction) =>
            {
                // With isDbAdded no lookup is made and the item is always inserted; the returned
                // id is the one read back after the insert.
                if (isDbAdded)
                {
                    int? procedureId = InsertProcedure(item, isProjectFile, transaction: internalTransaction);
                    return (int)procedureId;
                }
                else
                {
                    // The lookup uses the databaseId argument, whereas InsertProcedure reads
                    // item.DatabaseId.
                    int? id = GetProcedureId(databaseId, item, transaction: internalTransaction);
                    if (id != null)
                    {
                        // Either branch returns an id: the found one after the update, or the
                        // newly inserted one.
                        UpdateProcedure((int)id, item, internalTransaction);
                    }
                    else
                    {
                        id = InsertProcedure(item, isProjectFile, transaction: internalTransaction);
                    }
                    return (int)id;
                }
            }, transaction);
        }

        public int? GetProcedureId(int databaseId, ProcedureForSynchronization item, DbTransaction transaction = null)
        {
            var command = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
            // database_name is always sent as null. A null result sends SynchronizeProcedure down
            // the insert path.
            return command
                .AddParameter("name", item.Name)
                .AddParameter("schema", item.Schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("database_name", (string)null)
                .AddParameter("object_type", item.ObjectType)
                .ExecuteScalarManaged<int?>();
        }

        public virtual void UpdateProcedure(int procedureId, ProcedureForSynchronization item, DbTransaction transaction, bool useSuffix = false)
        {
            // Taken outside the lambda so that GetCurrentMethod reports UpdateProcedure rather
            // than the lambda; useSuffix goes to GetCommand alongside it.
            var currentMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(currentMethod, internalTransaction, useSuffix);
                command.AddParameter("procedure_id", procedureId)
                   .AddParameter("name", item.Name)
                   .AddParameter("definition", item.Definition)
                   .AddParameter("dbms_last_modification_date", item.DbmsModificationDate)
                   .AddParameter("function_type", item.FunctionType)
                   .AddParameter("description", item.Description)
                   .AddParameter("subtype", item.Subtype)
                   .AddParameter("description_plain", item.DescriptionPlain)
                   .AddParameter("update_id", item.UpdateId)
                   .AddParameter("language", item.Language)
                   .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom field parameters join the update command before it runs; the values
                // themselves are written afterwards against procedureId.
                SetCustomFieldsForUpdate(command, item, false);

                command.ExecuteNonQueryManaged();
                UpdateAllCustomFieldValues(procedureId, item.ObjectType, item.CustomFields, false, internalTransaction);

            }, transaction);
        }

        public virtual int? InsertProcedure(ProcedureForSynchronization item, bool isProjectFile = false, DbTransaction transaction = null, bool useSuffix = false)
        {
            var currentMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            return RunTransactionally(
                (internalTransaction) =>
                {
                    var command = GetCommand(currentMethod, internalTransaction, useSuffix);
                    // Unlike the update, the insert sends schema, database_id, object_type and the
                    // DBMS creation date, and fills both created_by and modified_by with the
                    // current user.
                    command.AddParameter("name", item.Name)
                        .AddParameter("schema", item.Schema)
                        .AddParameter("subtype", item.Subtype)
                        .AddParameter("database_id", item.DatabaseId)
                        .AddParameter("object_type", item.ObjectType)
                        .AddParameter("description", item.Description)
                        .AddParameter("description_plain", item.DescriptionPlain)
                        .AddParameter("definition", item.Definition)
                        .AddParameter("function_type", item.FunctionType)
                        .AddParameter("dbms_creation_date", item.DbmsCreationDate)
                        .AddParameter("dbms_last_modification_date", item.DbmsModificationDate)
                        .AddParameter("update_id", item.UpdateId)
                        .AddParameter("language", item.Language)
                        .AddParameter("created_by", LoginStrategy.GetUserName())
                        .AddParameter("modified_by", LoginStrategy.GetUserName());
                    SetCustomFieldsForInsert(command, item);
                    command.ExecuteNonQueryManaged();
                    
                    // Read right after the insert within internalTransaction, using the procedures
                    // object name and isProjectFile, so the id belongs to the row just written.
                    // This id keys the custom field values and is the method's return value.
                    var insertedId = GetIdentity(
                        internalTransaction,
                        DatabaseHelper.Objects.Procedures.ObjectName,
                        isProjectFile);
                    InsertAllCustomFieldValues(insertedId, item.ObjectType, item.CustomFields, internalTransaction);

                    return insertedId;
                }, transaction);
        }
    }
}
