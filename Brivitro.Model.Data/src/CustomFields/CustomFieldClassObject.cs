using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a custom field class object that defines a category or grouping for custom fields.
    /// </summary>
    public class CustomFieldClassObject : IInitializable
    {
        /// <summary>
        /// Gets or sets the unique identifier of the custom field class.
        /// </summary>
        public int CustomFieldClassId { get; set; }
        
        /// <summary>
        /// Gets or sets the code identifier of the custom field class.
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the custom field class.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the sort order of the custom field class.
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldClassObject"/> class.
        /// </summary>
        public CustomFieldClassObject() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldClassObject"/> class from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the custom field class data.</param>
        public CustomFieldClassObject(DbDataReader data)
        {
            // Initialize is virtual, so a subclass override runs here before the subclass
            // constructor body has set its own fields.
            Initialize(data);
        }

        /// <summary>
        /// Initializes the custom field class object properties from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the custom field class data.</param>
        public virtual void Initialize(DbDataReader data)
        {
            // These columns are read as non-nullable int, so a NULL in custom_field_class_id or
            // sort cannot be held by these properties.
            CustomFieldClassId = data.Field<int>("custom_field_class_id");
            Code = data.Field<string>("code");
            Name = data.Field<string>("name");
            Sort = data.Field<int>("sort");
        }
    }
}
