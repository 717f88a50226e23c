/*
 * Defines one user-defined field: its name, type, title, format, position, pinning and a
 * visibility switch for each kind of object. Stored values live in CustomFieldsValues, each
 * pointing back through CustomFieldId and its CustomField navigation, and classificators can use
 * the field in up to five slots, each mapped to its own collection. Every collection starts as an
 * empty list, so a newly built entity can be added to without null checks.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CustomFields
    {
        public string OptionName { get; set; }
        public string FieldValue { get; set; }
        public int CustomFieldId { get; set; }
        public string FieldName { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public int OrdinalPosition { get; set; }
        public bool Pinned { get; set; }
        public string Format { get; set; }
        /// <summary>
        /// The visibility flags are nullable bools, so each has three states, true, false and
        /// unset, and code reading them has to decide how to treat null.
        /// </summary>
        public bool? DocumentationVisibility { get; set; }
        public CustomFieldClasses CustomFieldClass { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public bool? AreaVisibility { get; set; }
        public bool? ColumnLineageVisibility { get; set; }
        public bool? ColumnVisibility { get; set; }
        public bool? DomainVisibility { get; set; }
        public bool? KeyVisibility { get; set; }
        public bool? LookupValueVisibility { get; set; }
        public bool? LookupVisibility { get; set; }
        public bool? ParameterVisibility { get; set; }
        public bool? ProcedureVisibility { get; set; }
        public bool? ReportVisibility { get; set; }
        public bool? TableVisibility { get; set; }
        public bool? TermVisibility { get; set; }
        public bool? TriggerVisibility { get; set; }
        public bool IsOverridingNormalField { get; set; }
        public DateTime LastModificationDate { get; set; }
        public bool? RelationVisibility { get; set; }
        /// <summary>
        /// One row per object that has a value for this field; the object is named by ObjectType
        /// and ObjectId on the value row.
        /// </summary>
        public virtual ICollection<CustomFieldsValues> CustomFieldsValues { get; set; } = new List<CustomFieldsValues>();
        /// <summary>The classificators whose custom_field1_id .. custom_field5_id refer to this field.</summary>
        public virtual ICollection<Classificators> ClassificatorsCustomField1 { get; set; } = new List<Classificators>();
        /// <summary>
        /// Slots two to five mirror the first, each tied to a different foreign key, so a
        /// classificator that uses this field in its third slot shows up only in
        /// ClassificatorsCustomField3.
        /// </summary>
        public virtual ICollection<Classificators> ClassificatorsCustomField2 { get; set; } = new List<Classificators>();
        public virtual ICollection<Classificators> ClassificatorsCustomField3 { get; set; } = new List<Classificators>();
        public virtual ICollection<Classificators> ClassificatorsCustomField4 { get; set; } = new List<Classificators>();
        public virtual ICollection<Classificators> ClassificatorsCustomField5 { get; set; } = new List<Classificators>();
    }
}
