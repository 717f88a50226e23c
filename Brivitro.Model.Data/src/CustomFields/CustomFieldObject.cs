using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a custom field database object that defines user-defined attributes.
    /// </summary>
    public class CustomFieldObject : IInitializable
    {
        /// <summary>
        /// Gets or sets the unique identifier of the custom field.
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
        /// Gets or sets the display title of the custom field shown in the user interface.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Gets or sets the unique code identifier of the custom field used for synchronization.
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Gets or sets the description explaining the purpose of the custom field.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for tables.
        /// </summary>
        public bool TableVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for procedures.
        /// </summary>
        public bool ProcedureVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for columns.
        /// </summary>
        public bool ColumnVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for relations.
        /// </summary>
        public bool RelationVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for keys.
        /// </summary>
        public bool KeyVisibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for triggers.
        /// </summary>
        public bool TriggerVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for parameters.
        /// </summary>
        public bool ParameterVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for areas.
        /// </summary>
        public bool AreaVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for documentation.
        /// </summary>
        public bool DocumentationVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for terms.
        /// </summary>
        public bool TermVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for lookups.
        /// </summary>
        public bool LookupVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for lookup values.
        /// </summary>
        public bool LookupValueVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for reports.
        /// </summary>
        public bool ReportVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for domains.
        /// </summary>
        public bool DomainVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the custom field is visible for column lineage.
        /// </summary>
        public bool ColumnLineageVisibility { get; set; }
        
        /// <summary>
        /// Gets or sets the type of the custom field.
        /// </summary>
        public string Type { get; set; }
        
        /// <summary>
        /// Gets or sets the definition or configuration settings for the custom field.
        /// </summary>
        public string Definition { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the custom field class this field belongs to.
        /// </summary>
        public int? CustomFieldClassId { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the custom field class this field belongs to.
        /// </summary>
        public string CustomFieldClassName { get; set; }
        
        /// <summary>
        /// Gets or sets the display format of the custom field.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the classification type of the custom field.
        /// </summary>
        public int ClassificatorCf { get; set; }

        /// <summary>
        /// Gets or sets the pinned status of the custom field.
        /// </summary>
        public int Pinned { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this custom field overrides a normal field with the same name.
        /// </summary>
        public bool? IsOverridingNormalField { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldObject"/> class.
        /// </summary>
        public CustomFieldObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldObject"/> class from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the custom field data.</param>
        public CustomFieldObject(DbDataReader data)
        {
            // Initialize is virtual, so a subclass override runs here before the subclass
            // constructor body.
            Initialize(data);
        }

        /// <summary>
        /// Initializes the custom field object properties from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the custom field data.</param>
        public virtual void Initialize(DbDataReader data)
        {
            // Each read is by column name, so the order of these lines has no effect. Every name
            // must exist in the query's result set.
            CustomFieldId = data.Field<int>("custom_field_id");
            OrdinalPosition = data.Field<int>("ordinal_position");
            FieldName = data.Field<string>("field_name");
            Title = data.Field<string>("title");
            Code = data.Field<string>("code");
            Description = data.Field<string>("description");
            TableVisibility = data.Field<bool>("table_visibility");
            ProcedureVisibility = data.Field<bool>("procedure_visibility");
            ColumnVisibility = data.Field<bool>("column_visibility");
            RelationVisibility = data.Field<bool>("relation_visibility");
            KeyVisibility = data.Field<bool>("key_visibility");
            TriggerVisibility = data.Field<bool>("trigger_visibility");
            ParameterVisibility = data.Field<bool>("parameter_visibility");
            DocumentationVisibility = data.Field<bool>("documentation_visibility");
            TermVisibility = data.Field<bool>("term_visibility");
            LookupVisibility = data.Field<bool>("lookup_visibility");
            LookupValueVisibility = data.Field<bool>("lookup_value_visibility");
            ReportVisibility = data.Field<bool>("report_visibility");
            DomainVisibility = data.Field<bool>("domain_visibility");
            ColumnLineageVisibility = data.Field<bool>("column_lineage_visibility");
            AreaVisibility = data.Field<bool>("area_visibility");
            Type = data.Field<string>("type");
            Definition = data.Field<string>("definition");
            // ClassificatorCf is kept only on this class, and the CustomField copy constructor
            // does not carry it.
            ClassificatorCf = data.Field<int>("classificator_cf");
            // This is read as int?, so a field with no class gets null rather than 0.
            CustomFieldClassId = data.Field<int?>("custom_field_class_id");
            CustomFieldClassName = data.Field<string>("custom_field_class_name");
            Format = data.Field<string>("format");
            Pinned = data.Field<int>("pinned");
            // This is read as bool?, so NULL stays distinct from false, matching the nullable
            // property on CustomField.
            IsOverridingNormalField = data.Field<bool?>("is_overriding_normal_field");
        }

        /// <summary>
        /// Determines whether this custom field is the same as another by comparing their codes.
        /// </summary>
        /// <param name="customFieldObject">The custom field object to compare against.</param>
        /// <returns>True if the custom fields have the same code, false otherwise.</returns>
        public bool IsSameCustomField(CustomFieldObject customFieldObject)
        {
            // Identity is by Code alone, not CustomFieldId. A null argument compares against a
            // null code, so the result is true only when this Code is also null. Two fields that
            // both have null codes count as the same.
            return Code == customFieldObject?.Code;
        }
    }
}
