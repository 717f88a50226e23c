using Brivitro.Shared.Enums;
using System;
using System.Linq;
using static Brivitro.Shared.Enums.CustomFieldChangeTypeEnum;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a custom field definition in the data catalog system.
    /// Custom fields allow users to define additional metadata attributes for database objects.
    /// </summary>
    public class CustomField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomField"/> class.
        /// </summary>
        public CustomField()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomField"/> class from a database object.
        /// </summary>
        /// <param name="row">The <see cref="CustomFieldObject"/> row to copy data from.</param>
        public CustomField(CustomFieldObject row)
        {
            // Every shared property is copied by hand, so a property added to both classes needs a
            // line here too. ClassificatorCf exists only on the row and is not copied. IsToDelete
            // and GeneralTypeChange are not on the row and keep their defaults: false and the
            // enum's zero value.
            CustomFieldId = row.CustomFieldId;
            OrdinalPosition = row.OrdinalPosition;
            FieldName = row.FieldName;
            Title = row.Title;
            Code = row.Code;
            Description = row.Description;
            TableVisibility = row.TableVisibility;
            ProcedureVisibility = row.ProcedureVisibility;
            ColumnVisibility = row.ColumnVisibility;
            RelationVisibility = row.RelationVisibility;
            KeyVisibility = row.KeyVisibility;
            TriggerVisibility = row.TriggerVisibility;
            ParameterVisibility = row.ParameterVisibility;
            AreaVisibility = row.AreaVisibility;
            DocumentationVisibility = row.DocumentationVisibility;
            TermVisibility = row.TermVisibility;
            LookupVisibility = row.LookupVisibility;
            LookupValueVisibility = row.LookupValueVisibility;
            ReportVisibility = row.ReportVisibility;
            DomainVisibility = row.DomainVisibility;
            ColumnLineageVisibility = row.ColumnLineageVisibility;
            Type = row.Type;
            Definition = row.Definition;
            // A field that belongs to no class keeps a null class id here.
            CustomFieldClassId = row.CustomFieldClassId;
            CustomFieldClassName = row.CustomFieldClassName;
            Format = row.Format;
            Pinned = row.Pinned;
            // This is nullable, so an unset value stays null rather than becoming false.
            IsOverridingNormalField = row.IsOverridingNormalField;
        }

        /// <summary>
        /// Gets or sets the unique identifier of the custom field in the database.
        /// </summary>
        public int CustomFieldId { get; set; }
        
        /// <summary>
        /// Gets or sets the ordinal position of the custom field used for ordering in the UI.
        /// </summary>
        public int OrdinalPosition { get; set; }
        
        /// <summary>
        /// Gets or sets the field name of the custom field.
        /// </summary>
        public string FieldName { get; set; }
        
        /// <summary>
        /// Gets or sets the display title of the custom field.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Gets or sets the unique code identifier of the custom field used for API synchronization.
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Gets or sets the description of the custom field.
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
        /// Gets or sets a value indicating whether this custom field is marked for deletion during synchronization.
        /// </summary>
        public bool IsToDelete { get; set; }
        
        /// <summary>
        /// Gets or sets the display format of the custom field.
        /// </summary>
        public string Format { get; set; }
        
        /// <summary>
        /// Gets or sets the type of general change applied to this custom field.
        /// </summary>
        public GeneralTypeChangeEnum GeneralTypeChange { get; set; }
        
        /// <summary>
        /// Gets or sets the pinned status of the custom field.
        /// </summary>
        public int Pinned { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this custom field overrides a normal field.
        /// </summary>
        public bool? IsOverridingNormalField { get; set; }
    }
}
