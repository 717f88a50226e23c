/*
 * Describes one custom field: its id, position, storage name, texts, ten per-object-type
 * visibility flags, a nullable type, a definition and a class. A row is built in one of three
 * ways. The default constructor makes it visible everywhere. A suggested field supplies titles,
 * flags, type and class. A stored CustomFieldObject supplies every value, including id and name.
 * Assigning FieldName recomputes ColumnIndex through CustomFieldsData, while FieldPropertyName is
 * worked out again on every read. Type checks go to CustomFieldTypeEnum, and IsFieldVisible
 * combines the inherited IsSelected flag with the visibility flags to answer per object type.
 */
using static Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using CustomFieldWithValue = Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields.CustomFieldWithValue;

namespace Brivitro.DataProcessing.Synchronize.Classes
{
    /// <summary>
    /// A custom field definition with its per-object-type visibility flags, type and class.
    /// </summary>
    public class CustomFieldRow : SelectWithTitleObject
    {
        #region properties

        /// <summary>
        /// Set only by the CustomFieldObject constructor; the other constructors leave it at 0.
        /// </summary>
        public int CustomFieldId { get; set; }
        /// <summary>
        /// Copied from the stored row only; rows built from a suggested field or by default keep 0.
        /// </summary>
        public int OrdinalPosition { get; set; }
        /// <summary>
        /// Backing store for FieldName; writing it directly skips the ColumnIndex update done in
        /// the property setter.
        /// </summary>
        private string fieldName;
        public string FieldName
        {
            get { return fieldName; }
            // ColumnIndex is derived here, so it follows FieldName only when FieldName is set
            // through this property.
            set
            {
                fieldName = value;
                // Runs after the assignment above, so the getter returns the new name; swapping
                // the two lines would compute the index from the previous name.
                ColumnIndex = CustomFieldsData.GetFieldColumnIndex(FieldName);
            }
        }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each flag enables the field for the object types tested in IsFieldVisible, so clearing
        /// one hides the field only for those types.
        /// </summary>
        public bool TableVisibility { get; set; }
        public bool ProcedureVisibility { get; set; }
        public bool ColumnVisibility { get; set; }
        public bool RelationVisibility { get; set; }
        public bool KeyVisibility { get; set; }
        public bool TriggerVisibility { get; set; }
        public bool ParameterVisibility { get; set; }
        public bool ModuleVisibility { get; set; }
        public bool DocumentationVisibility { get; set; }
        public bool TermVisibility { get; set; }
        /// <summary>
        /// Nullable, because the stored text passes through StringToType and suggested fields
        /// supply their own value.
        /// </summary>
        public CustomFieldTypeEnum.CustomFieldType? Type { get; set; }
        public string Definition { get; set; }
        public int CustomFieldClassId { get; set; }
        public string CustomFieldClassName { get; set; }
        /// <summary>
        /// Only the CustomFieldObject constructor sets this; every other row reports false.
        /// </summary>
        public bool IsClassificatorField { get; set; }
        public string FieldPropertyName
        {
            get
            {
                // Computed from the current FieldName on every read, so it cannot drift from the
                // name the way a cached copy could.
                return CustomFieldsData.GetFieldPropertyName(FieldName);
            }
        }
        /// <summary>
        /// Has no setter of its own; it changes only when FieldName is assigned.
        /// </summary>
        public int ColumnIndex { get; private set; }

        /// <summary>
        /// Zero-based form of ColumnIndex, e.g. ColumnIndex 3 gives 2.
        /// </summary>
        public int ColumnIndexInArray => ColumnIndex - 1;
        /// <summary>
        /// Passes the nullable Type straight through; how a null type is classed is decided inside
        /// CustomFieldTypeEnum.
        /// </summary>
        public bool IsOpenDefinitionType
        {
            get { return CustomFieldTypeEnum.IsOpenDefinitionType(Type); }
        }
        /// <summary>
        /// Like IsOpenDefinitionType, the answer for a null Type comes from CustomFieldTypeEnum.
        /// </summary>
        public bool IsClosedDefinitionType
        {
            get { return CustomFieldTypeEnum.IsClosedDefinitionType(Type); }
        }
        /// <summary>
        /// Also reads Type through CustomFieldTypeEnum, so it changes whenever Type is reassigned.
        /// </summary>
        public bool IsDefinitionType
        {
            get { return CustomFieldTypeEnum.IsDefinitionType(Type); }
        }
        /// <summary>
        /// True for closed definition types and for check box, integer and decimal fields.
        /// </summary>
        public bool IsDomainValueType
        {
            get
            {
                return IsClosedDefinitionType ||
                       Type == CustomFieldTypeEnum.CustomFieldType.Checkbox ||
                       Type == CustomFieldTypeEnum.CustomFieldType.Integer ||
                       Type == CustomFieldTypeEnum.CustomFieldType.Integer;
            }
        }
        /// <summary>
        /// Recomputed on each read from Type.
        /// </summary>
        public string TypeForDisplay => CustomFieldTypeEnum.TypeToDisplayString(Type);
        /// <summary>
        /// True only when every one of the ten visibility flags is set.
        /// </summary>
        public bool AlwaysVisible
        {
            get
            {
                return
                    TableVisibility &&
                    ProcedureVisibility &&
                    ColumnVisibility &&
                    RelationVisibility &&
                    KeyVisibility &&
                    TriggerVisibility &&
                    ParameterVisibility &&
                    ModuleVisibility &&
                    DocumentationVisibility &&
                    TermVisibility;
            }
        }
        /// <summary>
        /// True only when all ten visibility flags are cleared; a field can be neither
        /// AlwaysVisible nor NeverVisible.
        /// </summary>
        public bool NeverVisible
        {
            get
            {
                return
                    !TableVisibility &&
                    !ProcedureVisibility &&
                    !ColumnVisibility &&
                    !RelationVisibility &&
                    !KeyVisibility &&
                    !TriggerVisibility &&
                    !ParameterVisibility &&
                    !ModuleVisibility &&
                    !DocumentationVisibility &&
                    !TermVisibility;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// A new field starts visible for every object type.
        /// </summary>
        public CustomFieldRow()
        {
            // The assignment chain runs right to left: TermVisibility gets true first, and that
            // value is passed on to each flag in turn.
            TableVisibility =
                ProcedureVisibility =
                    ColumnVisibility =
                        RelationVisibility =
                            KeyVisibility =
                                TriggerVisibility =
                                    ParameterVisibility =
                                        ModuleVisibility =
                                            DocumentationVisibility = TermVisibility = true;
        }

        /// <summary>
        /// CustomFieldId, FieldName, Code and Description stay unset, so ColumnIndex keeps its
        /// default of 0.
        /// </summary>
        public CustomFieldRow(BaseCustomFieldDB.SuggestedCustomField suggestedField)
        {
            // Title is inherited from SelectWithTitleObject, and ToString returns it.
            Title = suggestedField.Title;
            TableVisibility = suggestedField.TableVisibility;
            ProcedureVisibility = suggestedField.ProcedureVisibility;
            ColumnVisibility = suggestedField.ColumnVisibility;
            RelationVisibility = suggestedField.RelationVisibility;
            KeyVisibility = suggestedField.KeyVisibility;
            TriggerVisibility = suggestedField.TriggerVisibility;
            ParameterVisibility = suggestedField.ParameterVisibility;
            ModuleVisibility = suggestedField.ModuleVisibility;
            DocumentationVisibility = suggestedField.DocumentationVisibility;
            TermVisibility = suggestedField.TermVisibility;
            Type = suggestedField.Type;
            Definition = suggestedField.Definition;
            CustomFieldClassId = suggestedField.CustomFieldClassId;
            CustomFieldClassName = suggestedField.CustomFieldClassName;
        }

        /// <summary>
        /// Copies every stored column, including id, position and name, so this is the only
        /// constructor that produces a row with a usable ColumnIndex.
        /// </summary>
        public CustomFieldRow(CustomFieldObject row)
        {
            CustomFieldId = row.CustomFieldId;
            OrdinalPosition = row.OrdinalPosition;
            // Assigned through the property, so ColumnIndex is derived from the stored name here.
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
            // The stored AreaVisibility column feeds ModuleVisibility, which IsFieldVisible checks
            // for the Source object type.
            ModuleVisibility = row.AreaVisibility;
            DocumentationVisibility = row.DocumentationVisibility;
            TermVisibility = row.TermVisibility;
            // The stored type is text and becomes the nullable enum here.
            Type = CustomFieldTypeEnum.StringToType(row.Type);
            Definition = row.Definition;
            // Any nonzero ClassificatorCf marks the field as a classificator field.
            IsClassificatorField = row.ClassificatorCf != 0;
            // A null class id from storage becomes 0, matching the default of a row built without
            // a class.
            CustomFieldClassId = row.CustomFieldClassId ?? 0;
            CustomFieldClassName = row.CustomFieldClassName;
        }

        #endregion

        #region methods

        /// <summary>
        /// Table covers user and external tables, and Procedure covers functions; a null or
        /// unlisted object type gives false.
        /// </summary>
        public bool IsFieldVisible(SharedObjectTypeEnum.ObjectType? objectType, bool visibleIfSelectedOnly = true)
        {
            // With the default flag an unselected field is hidden for every object type.
            if (visibleIfSelectedOnly && !IsSelected)
                return false;

            // The flag groups are joined with OR, so one match is enough. For example,
            // ColumnVisibility true with objectType Column returns true even if every other flag
            // is false.
            return 
                (TableVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Table ||
                    objectType == SharedObjectTypeEnum.ObjectType.Table ||
                    objectType == SharedObjectTypeEnum.ObjectType.Table)) ||
                (ProcedureVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Procedure||
                    objectType == SharedObjectTypeEnum.ObjectType.Function)) ||
                (ColumnVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Column)) ||
                (RelationVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Relation)) ||
                (KeyVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Key)) ||
                (TriggerVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Trigger)) ||
                (ParameterVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Parameter)) ||
                (ModuleVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Source)) ||
                (DocumentationVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Database)) ||
                (TermVisibility && (
                    objectType == SharedObjectTypeEnum.ObjectType.Term));
        }

        /// <summary>
        /// Returns the inherited Title, which is null when no constructor or caller has set it.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        public CustomFieldWithValue GetCustomFieldWithValue(string value)
        {
            // Hands this row and the raw value to BaseCustomFieldDB.GetCustomFieldWithValue, which
            // builds the result; nothing on this row is changed here.
            return BaseCustomFieldDB.GetCustomFieldWithValue(this,value);
        }

        #endregion
    }
}
