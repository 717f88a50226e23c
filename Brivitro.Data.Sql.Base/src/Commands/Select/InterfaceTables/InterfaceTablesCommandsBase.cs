/*
 * Reads import error reports for the IInterfaceTablesCommands contract, under the base group name
 * "Select.InterfaceTables". GetDatabaseNamesForImport returns plain database names, and any of
 * those names can then be passed to the seven error queries. Each query binds that name as
 * database_name and returns InterfaceTableErrorObject rows. The queries differ only in the method
 * info they hand to GetCommand, so adding another one means copying the same three-step chain.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.InterfaceTables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.InterfaceTables;

namespace Brivitro.Data.Sql.Base.Commands.Select.InterfaceTables
{
    public class InterfaceTablesCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>,
        IInterfaceTablesCommands
        where ConnectionType : DbConnection, new()
    {
        public InterfaceTablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.InterfaceTables")
        {
        }

        public List<string> GetDatabaseNamesForImport(DbTransaction transaction = null)
        {
            // Takes no parameters; ExecuteForValues keeps only the database_name column of each
            // row, so the result is a flat string list.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForValues<string>("database_name");
        }

        public List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, DbTransaction transaction = null)
        {
            // Takes a database name of the kind listed by GetDatabaseNamesForImport. The error
            // queries below bind it the same way.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null)
        {
            // Covers foreign key columns, kept separate from the key columns check that follows,
            // though both return the same error object shape.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, DbTransaction transaction = null)
        {
            // Covers the tables interface table itself, as opposed to its columns, keys and
            // foreign keys checked above.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }

        public List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, DbTransaction transaction = null)
        {
            // The last error query uses the same database_name binding and
            // InterfaceTableErrorObject result as the others.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteForObjects<InterfaceTableErrorObject>();
        }
    }
}
