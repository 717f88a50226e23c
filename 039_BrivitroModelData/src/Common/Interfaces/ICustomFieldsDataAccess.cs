using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// Named custom field access; missing names give null instead of throwing.
    /// </summary>
    public interface ICustomFieldsDataAccess
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }

        /// <summary>
        /// Throws if CustomFields has not been set, because the dictionary is used without a null
        /// check.
        /// </summary>
        public string GetField(string fieldName)
        {
            if (this.CustomFields.TryGetValue(fieldName, out CustomFieldWithValue field))
            {
                return field.Value;
            }
            return null;
        }

        /// <summary>
        /// Stores the given dictionary reference as is, without copying it.
        /// </summary>
        public void SetCustomFields(Dictionary<string, CustomFieldWithValue> values)
        {
            this.CustomFields = values;
        }
    }
}
