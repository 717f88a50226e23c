using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a documentation custom field object that links custom fields to specific documentation values.
    /// </summary>
    public class DocumentationCustomFieldObject : IInitializable
    {
        /// <summary>
        /// Gets or sets the unique identifier of the documentation custom field (nullable for new records).
        /// </summary>
        public int? DocumentationCustomFieldId { get; set; }
        
        /// <summary>
        /// Gets or sets the identifier of the associated custom field.
        /// </summary>
        public int CustomFieldId { get; set; }
        
        /// <summary>
        /// Gets or sets the ordinal position of the custom field for display ordering.
        /// </summary>
        public int OrdinalPosition { get; set; }
        
        /// <summary>
        /// Gets or sets the database field name of the custom field.
        /// </summary>
        public string FieldName { get; set; }
        
        /// <summary>
        /// Gets or sets the display title of the custom field.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Gets or sets the extended property value of the custom field.
        /// </summary>
        public string ExtendedProperty { get; set; }
        
        /// <summary>
        /// Gets or sets the type of the custom field.
        /// </summary>
        public string Type { get; set; }
        
        /// <summary>
        /// Gets or sets the definition or configuration settings for the custom field.
        /// </summary>
        public string Definition { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the field values should be updated during synchronization.
        /// </summary>
        public bool UpdateValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationCustomFieldObject"/> class.
        /// </summary>
        public DocumentationCustomFieldObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationCustomFieldObject"/> class from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the documentation custom field data.</param>
        public DocumentationCustomFieldObject(DbDataReader data)
        {
            // Initialize is virtual, so a subclass override runs here before the subclass
            // constructor body.
            Initialize(data);
        }

        /// <summary>
        /// Initializes the documentation custom field object properties from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the documentation custom field data.</param>
        public virtual void Initialize(DbDataReader data)
        {
            // This is read as int?, so a NULL id becomes null instead of failing the read.
            DocumentationCustomFieldId = data.Field<int?>("documentation_custom_field_id");
            CustomFieldId = data.Field<int>("custom_field_id");
            OrdinalPosition = data.Field<int>("ordinal_position");
            FieldName = data.Field<string>("field_name");
            Title = data.Field<string>("title");
            ExtendedProperty = data.Field<string>("extended_property");
            Type = data.Field<string>("type");
            Definition = data.Field<string>("definition");
            // A NULL and a false both give false. Only a stored true enables UpdateValues.
            UpdateValues = data.Field<bool?>("update_values") == true;
        }
    }
}
