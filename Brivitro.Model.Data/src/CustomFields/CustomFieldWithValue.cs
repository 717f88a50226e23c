namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a custom field with its assigned value.
    /// This class combines a custom field definition with the actual value assigned to it.
    /// </summary>
    public class CustomFieldWithValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldWithValue"/> class.
        /// </summary>
        /// <param name="customField">The custom field definition.</param>
        /// <param name="value">The value assigned to the custom field.</param>
        public CustomFieldWithValue(CustomField customField, string value)
        {
            // The definition cannot be replaced after construction because its setter is private.
            // Only Value can change.
            this.CustomField = customField;
            this.Value = value;
        }

        /// <summary>
        /// Gets the custom field definition.
        /// </summary>
        public CustomField CustomField { get; private set; }
        
        /// <summary>
        /// Gets or sets the value assigned to the custom field.
        /// </summary>
        public string Value { get; set; }
    }
}
