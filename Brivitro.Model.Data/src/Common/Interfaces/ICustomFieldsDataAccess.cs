/*
 * Lets an object hold its custom fields by name, with extension helpers that read one field's
 * value or swap in a whole new set of fields.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface ICustomFieldsDataAccess
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
    }

    // net48 has no default interface members: the two default methods are extension methods.
    public static class CustomFieldsDataAccessExtensions
    {

        public static string GetField(this ICustomFieldsDataAccess access, string fieldName)
        {
            // A name that is not present returns null, the same as a field whose Value is null.
            // CustomFields must be assigned before this is called.
            if (access.CustomFields.TryGetValue(fieldName, out CustomFieldWithValue field))
            {
                return field.Value;
            }
            return null;
        }

        public static void SetCustomFields(this ICustomFieldsDataAccess access, Dictionary<string, CustomFieldWithValue> values)
        {
            // Stores the caller's dictionary reference, so later changes the caller makes to that
            // dictionary show up through this object.
            access.CustomFields = values;
        }
    }
}
