/*
 * Declares the reads for custom fields: the field list, fields per documentation, title existence,
 * the distinct values of one field and field classes.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Data.Base.Interfaces.Select.CustomFields
{
    public interface ICustomFieldsCommands
    {
        /// <summary>
        /// customFieldsLimit is nullable here but a required int in GetDocumentationCustomFields.
        /// </summary>
        List<CustomFieldObject> GetCustomFields(int? customFieldsLimit, IEnumerable<int> classificatorCustomFields, bool joinClasificatorCustomFields, DbTransaction transaction = null);

        List<DocumentationCustomFieldObject> GetDocumentationCustomFields(int? databaseId, int customFieldsLimit, DbTransaction transaction = null);

        bool CheckIfCustomFieldExists(string title, DbTransaction transaction = null);

        /// <summary>
        /// Returns the values as strings, whatever the field holds.
        /// </summary>
        List<string> GetCustomFieldDistinctValues(int customFieldId, DbTransaction transaction= null);

        List<CustomFieldClassObject> GetCustomFieldClasses(DbTransaction transaction = null);
    }
}
