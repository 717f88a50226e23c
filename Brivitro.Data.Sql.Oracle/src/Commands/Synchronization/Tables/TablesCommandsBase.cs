/*
 * Oracle command set for synchronizing tables: InsertTable records a table or similar object found
 * in a database, with its schema, object type, definition and the creation and last-change dates
 * the database reports. Like the manipulation commands, it fills a command resolved from the
 * "Synchronization.Tables.Tables" group and the calling method, then returns the id written to
 * "result_value".
 */
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Commands.Synchronization.Tables
{
    public class TablesCommandsBase<ConnectionType> : Sql.Base.Commands.Synchronization.Tables.TablesCommandsBase<ConnectionType>, ITablesCommands
        where ConnectionType : DbConnection, new()
    {
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Synchronization.Tables.Tables")
        {
        }

        public int? InsertTable(string name, string schema, int databaseId, string objectType, string description, string descriptionSearch, string definition, DateTime? dbmsCreationDate, DateTime? dbmsModificationDate, DbTransaction transaction = null)
        {
            DbParameter parameter = null;
            // Both dates may be null; a null DateTime? boxes to a null object, which
            // ParameterTranslator turns into DBNull.Value. The second date is sent under the name
            // dbms_last_modification_date.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("description", description)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("definition", definition)
                .AddParameter("dbms_creation_date", dbmsCreationDate)
                .AddParameter("dbms_last_modification_date", dbmsModificationDate)
                .AddOutputIntParameter(out parameter, "result_value")
                .ExecuteNonQueryManaged();
            return parameter.GetIntValue();
        }
    }
}
