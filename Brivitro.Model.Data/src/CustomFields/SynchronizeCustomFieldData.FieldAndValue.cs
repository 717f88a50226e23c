using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;
using System;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents custom field data used during synchronization processes with external sources.
    /// This class contains the essential information needed to create or update custom field definitions.
    /// </summary>
    public partial class SynchronizeCustomFieldData
    {
        /// <summary>
        /// Gets or sets the name of the custom field.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the unique identifier of the custom field.
        /// </summary>
        public int FieldId { get; set; }
        
        /// <summary>
        /// Gets or sets the field name used in database operations and mappings.
        /// </summary>
        public string FieldName { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this custom field overrides a normal field.
        /// </summary>
        public bool? IsOverridingNormalField { get; set; }

        /// <summary>
        /// Gets or sets the value associated with the custom field.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizeCustomFieldData"/> class.
        /// </summary>
        public SynchronizeCustomFieldData()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizeCustomFieldData"/> class with specified parameters.
        /// </summary>
        /// <param name="name">The name of the custom field.</param>
        /// <param name="fieldName">The field name used in database operations.</param>
        /// <param name="fieldId">The unique identifier of the custom field.</param>
        /// <param name="isOverridingNormalField">Indicates whether this field overrides a normal field.</param>
        public SynchronizeCustomFieldData(string name, string fieldName, int fieldId, bool? isOverridingNormalField)
        {
            // The display name and the field name are stored separately. FieldId is the custom
            // field's id.
            Name = name;
            FieldName = fieldName;
            FieldId = fieldId;
            IsOverridingNormalField = isOverridingNormalField;
            // Value starts as an empty string here. The parameterless constructor leaves it null.
            Value = String.Empty;
        }
    }
}
