/*
 * Declares write operations for custom field definitions and their values, each with an optional
 * DbTransaction. The batch method also takes an UpdateProgress callback from the statically
 * imported ProgressSupport.
 */
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.CustomFields
{
    public interface ICustomFieldsCommands
    {
        /// <summary>
        /// Takes a sequence of values for one field on one object, identified by a type name and an
        /// id.
        /// </summary>
        void UpdateCustomFieldValues(int customFieldId, string objectType, int objectId, IEnumerable<string> fieldValues,
                                     DbTransaction transaction = null);

        void InsertOrUpdateOrDeleteCustomFields(CustomField[] items, bool rebuildDictionaryIfNecessary, UpdateProgress updateProgressAction, 
            bool joinClassificatorCustomFields, DbTransaction transaction = null);

        void InsertOrUpdateOrDeleteDocumentationCustomFields(DocumentationCustomField[] items, DbTransaction transaction = null);
        int? InsertCustomField(CustomField customField, DbTransaction transacion = null);
    }
}
