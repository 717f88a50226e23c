using System.Collections.Generic;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    /// <summary>
    /// Custom fields are keyed by field name; CustomFields stays null until set, and GetField then
    /// throws.
    /// </summary>
    public class BaseWithCustomFields : ICustomFieldsDataAccess {
        public int UpdateId { get; set; }
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; protected set; }
        public class CustomFieldWithValue {
            public CustomFieldWithValue(CustomField customField, string value) {
                CustomField = customField;
                Value = value;
            }
            public CustomField CustomField { get; private set; }
            public string Value { get; set; }
        }
        /// <summary>
        /// Returns null for a name that is not in the dictionary.
        /// </summary>
        public string GetField(string fieldName) {
            if(CustomFields.TryGetValue( fieldName, out CustomFieldWithValue customFieldWithValue )) {
                return customFieldWithValue.Value;
            }
            return null;
        }
        /// <summary>
        /// Stores the given dictionary itself, so later changes by the caller show through here.
        /// </summary>
        public void SetCustomFields(Dictionary<string, CustomFieldWithValue> values) {
            CustomFields = values;
        }
    }
}
