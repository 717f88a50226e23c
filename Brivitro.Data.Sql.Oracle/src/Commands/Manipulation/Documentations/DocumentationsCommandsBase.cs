/*
 * Adds a documentation insert on top of the shared documentation commands base. The constructor
 * hands the configuration and the group name Manipulation.Documentations to the base.
 * InsertDocumentation builds its command through the base's GetCommand and binds each argument as
 * a named parameter. It then runs the command with the managed non-query call and reads the new id
 * from an output parameter.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Documentations;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Commands.Manipulation.Documentations
{
    public class DocumentationsCommandsBase<ConnectionType> : Sql.Base.Commands.Manipulation.Documentations.DocumentationsCommandsBase<ConnectionType>, IDocumentationsCommands
        where ConnectionType : DbConnection, new()
    {
        public DocumentationsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Documentations")
        {
        }

        /// <summary>
        /// Stores a documentation record with its connection details and returns the new id from
        /// result_value.
        /// </summary>
        public int? InsertDocumentation(string name, string title, string host, string user, string password, string type, int? port, string serviceName, string description, string descriptionSearch, bool windowsAuthentication, bool? differentSchema, DbTransaction transaction = null)
        {
            // Filled by AddOutputIntParameter's out argument and read only after the command has
            // run.
            DbParameter parameter = null;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("host", host)
                .AddParameter("user_value", user)
                .AddParameter("password", password)
                .AddParameter("type", type)
                .AddParameter("port", port)
                .AddParameter("service_name", serviceName)
                .AddParameter("description", description)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("windows_authentication", windowsAuthentication)
                .AddParameter("different_schema", differentSchema)
                .AddOutputIntParameter(out parameter, "result_value")
                .ExecuteNonQueryManaged();
            // GetIntValue returns a plain int, so this method never returns null: a null output
            // value gives 0 and DBNull throws InvalidCastException.
            return parameter.GetIntValue();
        }
    }
}
