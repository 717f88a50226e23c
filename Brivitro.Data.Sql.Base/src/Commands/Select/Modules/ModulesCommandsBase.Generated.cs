/*
 * Queries modules of a database. Every method first asks the inherited GetCommand for a command
 * matched to the method now running and the optional transaction. It binds parameters through
 * fluent extension calls and then runs one of several readers. Those readers return a scalar, a
 * presence check, a list of mapped objects, or a list of values taken from one named result column
 * such as "module_id" or "number". Several queries also call SetCustomFieldsForSelect, each with
 * its own short string argument. Because commands are found by method identity, a method's name
 * and its registered command must change together.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Modules;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Modules;

namespace Brivitro.Data.Sql.Base.Commands.Select.Modules
{
    /// <summary>
    /// Contain methods for querying Modules.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class ModulesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IModulesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the "Select.Modules" group name under which these methods' commands
        /// are resolved.
        /// </summary>
        public ModulesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Modules")
        {
        }

        public bool IsModuleContainsTable(int moduleId, int tableId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("module_id", moduleId)
                .AddParameter("table_id", tableId);
            // Turns the scalar count into a yes/no answer. A result of 0 gives false, and 1 or 3
            // gives true.
            return command.ExecuteScalarManaged<int>() > 0;
        }

        public int? GetCountOfModulesInDatabase(int databaseId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId);
            // The scalar is read as a non-nullable int and then widened to int?, so the value
            // returned from this line always has a value.
            return command.ExecuteScalarManaged<int>();
        }

        public List<ModuleObject> GetModules(int? databaseId, int? moduleId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .AddParameter("module_id", moduleId)
                .SetCustomFieldsForSelect("");
            return command.ExecuteForObjects<ModuleObject>();
        }

        public List<int?> GetModulesIds(int databaseId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId);
            // Only the "module_id" column of each row is kept, as nullable ints.
            return command.ExecuteForValues<int?>("module_id");
        }

        public List<int?> GetModulesIdByObjectId(int objectId, string tableName, string columnName,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("obj_id", objectId)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("OBJECT_ID", columnName);
            return command.ExecuteForValues<int?>("module_id");
        }

        public List<int?> GetModulesIdsByDatabase(int? databaseId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .SetCustomFieldsForSelect("m");
            return command.ExecuteForValues<int?>("module_id");
        }

        public List<ModuleForMenuObject> GetModulesForMenu(int databaseId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId);
            return command.ExecuteForObjects<ModuleForMenuObject>();
        }

        public List<string> GetTitleExistingNumbers(int databaseId, string titleTextToCheck = null,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .AddParameter("title_text",
                    titleTextToCheck == null ? "New subject area (" : titleTextToCheck + " (");
            return command.ExecuteForValues<string>("number");
        }

        public bool CheckIfTitleExists(int databaseId, string titleTextToCheck = null,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .AddParameter("title_text", titleTextToCheck ?? "New subject area");
            return command.ExecuteForIfExistsManaged();
        }

        public List<ModuleWithoutDescriptionObject> GetModulesWithoutDescription(int? databaseId,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .SetCustomFieldsForSelect("m");
            return command.ExecuteForObjects<ModuleWithoutDescriptionObject>();
        }

        public List<ModuleWithoutDescriptionObject> GetAllModulesWithoutDescription(DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            // No filter parameters are bound, only the "m" select-fields setting, so this version
            // takes no database id, unlike GetModulesWithoutDescription.
            command
                .SetCustomFieldsForSelect("m");
            return command.ExecuteForObjects<ModuleWithoutDescriptionObject>();
        }
    }
}
