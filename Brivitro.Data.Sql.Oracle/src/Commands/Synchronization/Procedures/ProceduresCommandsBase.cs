/*
 * Adds a procedure insert on top of the shared synchronization procedures base, with
 * Synchronization.Procedures.Procedures passed to the base as the group name. InsertProcedure
 * builds its command from the current method through GetCommand and binds the arguments as named
 * parameters. It runs the command with the managed non-query call, which opens and closes the
 * connection only when it was not already open. The new id is read from the result_value output
 * parameter.
 */
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Commands.Synchronization.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : Sql.Base.Commands.Synchronization.Procedures.ProceduresCommandsBase<ConnectionType>, IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Synchronization.Procedures.Procedures")
        {
        }

        /// <summary>
        /// Same shape as the table insert plus function_type; the new id comes back through
        /// result_value.
        /// </summary>
        public int? InsertProcedure(string name, string schema, int databaseId, string objectType, string description, string descriptionSearch, string definition, string functionType, DateTime? dbmsCreationDate, DateTime? dbmsModificationDate, DbTransaction transaction = null)
        {
            // Set through AddOutputIntParameter's out argument; dbmsModificationDate is bound
            // below under the name dbms_last_modification_date.
            DbParameter parameter = null;
            // The script is chosen from the method name, so the method name and the script name
            // must stay in step.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("description", description)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("definition", definition)
                .AddParameter("function_type", functionType)
                .AddParameter("dbms_creation_date", dbmsCreationDate)
                .AddParameter("dbms_last_modification_date", dbmsModificationDate)
                .AddOutputIntParameter(out parameter, "result_value")
                .ExecuteNonQueryManaged();
            // A null output value gives 0 and DBNull throws InvalidCastException, so the int?
            // return never carries null.
            return parameter.GetIntValue();
        }
    }
}
