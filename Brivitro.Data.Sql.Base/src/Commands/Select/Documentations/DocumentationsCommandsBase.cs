using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Select.Documentations;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Documentations;

namespace Brivitro.Data.Sql.Base.Commands.Select.Documentations
{
    /// <summary>
    /// Provides methods for selecting documentation data from database.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of connection to underlying database.</typeparam>
    public class DocumentationsCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IDocumentationsCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Creates instance of this class.
        /// </summary>
        /// <param name="configurationData">Configuration.</param>
        /// <param name="connectionString">Connection string.</param>
        public DocumentationsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.Documentations")
        {
        }

        /// <summary>
        /// Returns documentations (optionally filtered by 'databaseId').
        /// </summary>
        /// <param name="databaseId">Documentation to retrieve. If null, all available documentations are returned.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentations or empty list.</returns>
        public List<DocumentationObject> GetDocumentations(int? databaseId, DbTransaction transaction = null)
        {
            // SetCustomFieldsForSelect runs after the parameters are added and before execution,
            // so the custom field columns are in the select that is mapped to DocumentationObject.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .SetCustomFieldsForSelect()
                .ExecuteForObjects<DocumentationObject>();
        }

        /// <summary>
        /// Returns documentations with object counts.
        /// </summary>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentations or empty list.</returns>
        public List<DocumentationWithObjectsCountObject> GetDocumentationsWithObjectsCount(DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<DocumentationWithObjectsCountObject>();
        }


        /// <summary>
        /// Checks if documentation is user uploaded (DbImport).
        /// </summary>
        /// <param name="databaseId">Documentation to retrieve. If null, all available documentations are returned.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>If database has linked user-imported database or not.</returns>
        public bool CheckIfIsUserImportedDatabase(int? databaseId, DbTransaction transaction = null)
        {
            // True if any returned row has value true; no rows gives false.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<bool>("value")
                .Any(x => x);
        }

        /// <summary>
        /// Returns documentations for menu (optionally filtered by 'databaseId').
        /// </summary>
        /// <param name="databaseId">Documentation to retrieve. If null, all available documentations are returned.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentations or empty list.</returns>
        public List<DocumentationForMenuObject> GetDocumentationsForMenu(int? databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<DocumentationForMenuObject>();
        }

        /// <summary>
        /// Returns documentations for menu.
        /// </summary>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentations or empty list.</returns>
        public List<DocumentationForMenuObject> GetDocumentationsForMenuForEnterprise(DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<DocumentationForMenuObject>();
        }

        /// <summary>
        /// Returns documentations without business glossary for menu (optionally filtered by 'databaseId') 
        /// that have linked database in menu.
        /// </summary>
        /// <param name="databaseId">Documentation to retrieve. If null, all available documentations are returned.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentations or empty list.</returns>
        public List<DocumentationForMenuObject> GetDocumentationsWithoutBusinessGlossaryForMenu(int? databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<DocumentationForMenuObject>();
        }

        /// <summary>
        /// Returns the numbers already used in documentation titles with given base name.
        /// </summary>
        /// <param name="newDatabaseBaseName">Base name of the documentation title.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of numbers.</returns>
        public List<string> GetTitleExistingNumbers(string newDatabaseBaseName, DbTransaction transaction = null)
        {
            // Numbers come back as strings, so callers must parse them before working out the next
            // free title number.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("new_database_base_name", newDatabaseBaseName)
                .ExecuteForValues<string>("number");
        }

        /// <summary>
        /// Checks if a given documentation already exists in the repository.
        /// </summary>
        /// <param name="newDatabaseBaseName"> Documentation title which will be checked if already exists in the repository.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns> True - title already exists in the repository. </returns>
        public bool CheckIfTitleExists(string newDatabaseBaseName, DbTransaction transaction = null)
        {
            // ExecuteForIfExistsManaged returns true when the query yields a row for this title.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("new_database_base_name", newDatabaseBaseName).ExecuteForIfExistsManaged();
        }

        /// <summary>
        /// Returns title for documentation.
        /// </summary>
        /// <param name="databaseId">Documentation ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>Documentation title.</returns>
        public string GetDocumentationTitle(int? databaseId, DbTransaction transaction = null)
        {
            // Only the first row's title is used; with no row the result is null.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<string>("title")
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns IDs of procedures for given documentation.
        /// </summary>
        /// <param name="databaseId">Documentation ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of procedures.</returns>
        public List<IdType> GetDocumentationProcedures(int? databaseId, DbTransaction transaction = null)
        {
            // Each row is mapped to IdType from the integer "procedure_id" and the text
            // "object_type".
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<IdType, int, string>("procedure_id", "object_type");
        }

        /// <summary>
        /// Returns IDs of tables for given documentation.
        /// </summary>
        /// <param name="databaseId">Documentation ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of tables.</returns>
        public List<IdType> GetDocumentationTables(int? databaseId, DbTransaction transaction = null)
        {
            // Same mapping as GetDocumentationProcedures, with "table_id" as the integer column.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<IdType, int, string>("table_id", "object_type");
        }

        /// <summary>
        /// Returns module IDs of modules used in diagarams in the given databaseId documentation.
        /// </summary>
        /// <param name="databaseId">Documentation ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of modules IDs.</returns>
        public List<int> GetDocumentationModules(int? databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<int>("module_id");
        }

        /// <summary>
        /// Returns schemas in the given documentation.
        /// </summary>
        /// <param name="databaseId">Database ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of documentation schemas.</returns>
        public List<string> GetDocumenationSchemas(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<string>("schema");
        }

        /// <summary>
        /// Returns list of host that were previously used to create documentation of given type
        /// </summary>
        /// <param name="databaseType">Database type code</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of hosts</returns>
        public List<string> GetSavedHostsForDatabaseType(string databaseType, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("type", databaseType)
                .ExecuteForValues<string>("host");
        }

        /// <summary>
        /// Returns database type.
        /// </summary>
        /// <param name="databaseId">Database ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>Database type.</returns>
        public string GetDocumentationType(int? databaseId, DbTransaction transaction = null)
        {
            // Null when no documentation matches; extra rows are ignored.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<string>("type")
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns collation for given database names.
        /// </summary>
        /// <param name="sourceDatabaseName">Source database name.</param>
        /// <param name="destinationDatabaseName">Destination database name.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of collations.</returns>
        public List<string> GetDatabasesCollationByDatabasesIds(string sourceDatabaseName, string destinationDatabaseName, DbTransaction transaction = null)
        {
            // Despite the method name, both inputs are database names; the result holds one
            // collation per matched row and may be empty.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("source_database_name", sourceDatabaseName)
                .AddParameter("destination_database_name", destinationDatabaseName)
                .ExecuteForValues<string>("collation_name");
        }
    }
}
