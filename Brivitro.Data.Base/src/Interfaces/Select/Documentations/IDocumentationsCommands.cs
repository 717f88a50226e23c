/*
 * Declares methods that return documentation data: model object lists, titles, a type string,
 * schema and host names, collation strings and bool checks. Most members are keyed by a nullable
 * database id. Every member ends with an optional DbTransaction that defaults to null, so a caller
 * may pass an open transaction or leave it out. The interface fixes no order of calls.
 */
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Documentations
{
    public interface IDocumentationsCommands
    {
        List<DocumentationObject> GetDocumentations(int? databaseId, DbTransaction transaction = null);
        bool CheckIfIsUserImportedDatabase(int? databaseId, DbTransaction transaction = null);
        List<DocumentationWithObjectsCountObject> GetDocumentationsWithObjectsCount(DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsForMenu(int? databaseId, DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsForMenuForEnterprise(DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsWithoutBusinessGlossaryForMenu(int? databaseId, DbTransaction transaction = null);
        string GetDocumentationTitle(int? databaseId, DbTransaction transaction = null);
        /// <summary>
        /// Takes the same base-name string as CheckIfTitleExists but returns a list of strings
        /// rather than a bool.
        /// </summary>
        List<string> GetTitleExistingNumbers(string newDatabaseBaseName, DbTransaction transaction = null);
        bool CheckIfTitleExists(string newDatabaseBaseName, DbTransaction transaction = null);
        /// <summary>
        /// Takes a non-nullable database id, unlike the int? used by every other database-keyed
        /// member here.
        /// </summary>
        List<string> GetDocumenationSchemas(int databaseId, DbTransaction transaction = null);
        List<string> GetSavedHostsForDatabaseType(string datanaseType, DbTransaction transaction = null);
        string GetDocumentationType(int? databaseId, DbTransaction transaction = null);

        /// <summary>
        /// Takes two database name strings, not ids, and returns a list of strings.
        /// </summary>
        List<string> GetDatabasesCollationByDatabasesIds(string sourceDatabaseName, string destinationDatabaseName, DbTransaction transaction = null);
    }
}
