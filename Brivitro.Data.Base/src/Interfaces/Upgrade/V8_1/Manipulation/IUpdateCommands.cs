/*
 * Declares seven data steps. Four of them take a delegate of shape (string, DbTransaction)
 * returning int?, so the caller supplies the id lookup. GetCustomFieldClassId in the Select
 * interface for this upgrade has a matching signature and can be passed directly as a method
 * group.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Manipulation
{
    /// <summary>
    /// Defines commands for changing and reading data. (INSERT, UPDATE, DELETE, etc.)
    /// </summary>
    public interface IUpdateCommands
    {
        void InsertCustomFieldClassesValues(DbTransaction transaction = null);
        /// <summary>
        /// The int? result lets the lookup report a missing id as null. Because the delegate also
        /// receives a DbTransaction, the step can hand its own transaction to the lookup.
        /// </summary>
        void UpdateDefaultCustomFieldsClasses(Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null);
        void UpdateClassificatorCustomFieldsClasses(Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null);
        void UpdateCustomFieldsClasses(Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null);
        void UpdateClassificatorsDefinitionCustomFieldsClasses(Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null);
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
