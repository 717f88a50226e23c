/*
 * Gives an object a dictionary of custom field values keyed by field name, and exposes the same
 * data to the model layer through ICustomFieldsDataAccess. Reading that view builds a new model
 * dictionary. Writing it replaces CustomFields with a converted copy. CustomFields stays null
 * until SetCustomFields or the interface setter assigns it.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class BaseWithCustomFields : ICustomFieldsDataAccess {
        public int UpdateId { get; set; }
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; protected set; }
        /// <summary>
        /// Pairs a field definition with its current text value; the definition is fixed at
        /// construction, while the value can be changed.
        /// </summary>
        public class CustomFieldWithValue {
            public CustomFieldWithValue(CustomField customField, string value) {
                CustomField = customField;
                Value = value;
            }
            public CustomField CustomField { get; private set; }
            public string Value { get; set; }
        }
        /// <summary>
        /// Returns null when the name is absent. It throws if CustomFields was never assigned or if
        /// fieldName is null.
        /// </summary>
        public string GetField(string fieldName) {
            if(CustomFields.TryGetValue( fieldName, out CustomFieldWithValue customFieldWithValue )) {
                return customFieldWithValue.Value;
            }
            return null;
        }
        public void SetCustomFields(Dictionary<string, CustomFieldWithValue> values) {
            CustomFields = values;
        }
        /// <summary>
        /// The model's view of the same values (ICustomFieldsDataAccess), keyed by field name: each field's
        /// definition is carried over to the model's CustomField type, and a set is carried back.
        /// </summary>
        Dictionary<string, Model.Data.CustomFields.CustomFieldWithValue> ICustomFieldsDataAccess.CustomFields {
            // Each read returns new model objects, so edits to the returned dictionary or its
            // entries do not reach this object until they are assigned back through the setter. A
            // null entry becomes an object with a null definition and a null value, not a null
            // entry.
            get => CustomFields?.ToDictionary(x => x.Key, x => new Model.Data.CustomFields.CustomFieldWithValue(ToModel(x.Value?.CustomField), x.Value?.Value));
            set => CustomFields = value?.ToDictionary(x => x.Key, x => new CustomFieldWithValue(FromModel(x.Value?.CustomField), x.Value?.Value));
        }
        /// <summary>
        /// A null definition stays null. ModuleVisibility is copied to the model's AreaVisibility.
        /// </summary>
        private static Model.Data.CustomFields.CustomField ToModel(CustomField f) => f == null ? null : new Model.Data.CustomFields.CustomField {
            CustomFieldId = f.CustomFieldId, OrdinalPosition = f.OrdinalPosition, FieldName = f.FieldName, Title = f.Title, Code = f.Code,
            Description = f.Description, TableVisibility = f.TableVisibility, ProcedureVisibility = f.ProcedureVisibility,
            ColumnVisibility = f.ColumnVisibility, RelationVisibility = f.RelationVisibility, KeyVisibility = f.KeyVisibility,
            TriggerVisibility = f.TriggerVisibility, ParameterVisibility = f.ParameterVisibility, AreaVisibility = f.ModuleVisibility, DocumentationVisibility = f.DocumentationVisibility,
            TermVisibility = f.TermVisibility, Type = f.Type, Definition = f.Definition, CustomFieldClassId = f.CustomFieldClassId,
            CustomFieldClassName = f.CustomFieldClassName, IsToDelete = f.IsToDelete };
        /// <summary>
        /// The model's AreaVisibility is copied back to ModuleVisibility. A null CustomFieldClassId
        /// becomes 0, so a null class id read back through the getter comes out as 0.
        /// </summary>
        private static CustomField FromModel(Model.Data.CustomFields.CustomField f) => f == null ? null : new CustomField {
            CustomFieldId = f.CustomFieldId, OrdinalPosition = f.OrdinalPosition, FieldName = f.FieldName, Title = f.Title, Code = f.Code,
            Description = f.Description, TableVisibility = f.TableVisibility, ProcedureVisibility = f.ProcedureVisibility,
            ColumnVisibility = f.ColumnVisibility, RelationVisibility = f.RelationVisibility, KeyVisibility = f.KeyVisibility,
            TriggerVisibility = f.TriggerVisibility, ParameterVisibility = f.ParameterVisibility, ModuleVisibility = f.AreaVisibility, DocumentationVisibility = f.DocumentationVisibility,
            TermVisibility = f.TermVisibility, Type = f.Type, Definition = f.Definition, CustomFieldClassId = f.CustomFieldClassId ?? 0,
            CustomFieldClassName = f.CustomFieldClassName, IsToDelete = f.IsToDelete };
    }
}
