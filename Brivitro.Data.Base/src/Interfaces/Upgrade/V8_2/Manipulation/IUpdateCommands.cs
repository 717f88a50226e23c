/*
 * Declares eight data steps. The first six take an optional transaction, and the two version-row
 * steps need one passed. Two steps receive their inputs through delegates, and the Select
 * interface for this upgrade declares methods whose signatures fit those delegate types.
 */
using Brivitro.Data.Base.Commands.Parameters;
using Brivitro.Data.Base.Commands.Results;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Manipulation
{
    /// <summary>
    /// Defines commands for changing and reading data. (INSERT, UPDATE, DELETE, etc.)
    /// </summary>
    public interface IUpdateCommands
    {
        void InsertDatatypesValues(DbTransaction transaction = null);
        void UpdateGlossaryTermRelationshipTypesTable(DbTransaction transaction = null);
        /// <summary>
        /// GetRepeatedGlossaryTerms returns a List of TermIdTitle, which converts to the
        /// IEnumerable this delegate expects, so it can be passed as a method group.
        /// </summary>
        void UpdateRepeatedGlossaryTerms(Func<DbTransaction, IEnumerable<TermIdTitle>> getRepeatedGlossaryTerms, DbTransaction transaction = null);
        void UpdateGlossaryTermTypesTable(DbTransaction transaction = null);
        /// <summary>
        /// Takes two delegates: one yields documentation ids, and the other maps an id to a schema
        /// count. The step can call the second one for each id it gets from the first.
        /// </summary>
        void UpdateDatabasesTableForShowShema(Func<DbTransaction, IEnumerable<int>> getDocumentationIds, Func<int, DbTransaction, int> getDocumenationSchemasCount, DbTransaction transaction = null);
        void UpdateDatabasesTableForClasses(DbTransaction transaction = null);
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
