/*
 * Keeps a fixed catalogue of suggested custom field templates, built once in the constructor, and
 * turns editable custom field rows into the command parameter type that the data layer consumes.
 * Edits follow this route: ConvertToCustomFields copies each row, GetPreparedCustomFields compares
 * edited rows with stored rows to mark type changes and appends removal entries, and
 * UpdateCustomFields hands the combined array to the manipulation commands in one call. Reads and
 * single inserts go through the same commands object, which the constructor assigns.
 * GenerateCustomFieldCode derives a unique code from a title by lowercasing it, replacing spaces
 * and adding a numeric suffix when needed.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using Brivitro.Data.Base.Commands.Parameters.Types;
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using CustomField = Brivitro.Data.Base.Commands.Parameters.Types.CustomField;
using System;
using Brivitro.Data.Commands;
using Brivitro.DataProcessing.MetadataServer;
using Brivitro.Model.Data.CustomFields;
using static Brivitro.Data.Base.Commands.Parameters.Types.CustomField;

namespace Brivitro.DataProcessing.CustomFields
{
    /// <summary>
    /// Every instance method that reaches the database goes through the inherited commands field,
    /// which only the constructor assigns here.
    /// </summary>
    public class BaseCustomFieldDB : BaseCommonDBSupport
    {
        /// <summary>
        /// Holds 21 templates, 9 of them flagged IsHiddenOnSuggestedList. The private setter means
        /// only SetSuggestedCustomFields replaces the array.
        /// </summary>
        public IEnumerable<SuggestedCustomField> SuggestedCustomFields { get; private set; }
        /// <summary>
        /// Template for a proposed custom field. Visibility flags default to false, so each entry
        /// sets only the object kinds it applies to. No catalogue entry sets RelationVisibility or
        /// KeyVisibility.
        /// </summary>
        public class SuggestedCustomField
        {
            public string Title { get; set; }
            public CustomFieldTypeEnum.CustomFieldType Type { get; set; }
            public string Definition { get; set; }
            public bool IsHiddenOnSuggestedList { get; set; }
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
            /// Within the catalogue, each class id always appears with the same class name: 2
            /// Label, 3 Status, 4 Role, 5 Classification, 7 Format, 8 Mapping, 9 Other.
            /// </summary>
            public int CustomFieldClassId { get; set; }
            public string CustomFieldClassName { get; set; }
        }

        /// <summary>
        /// The catalogue does not use commands, so the two assignments could run in either order.
        /// Both finish before the object is returned.
        /// </summary>
        public BaseCustomFieldDB(CommandsSetBase commands) : base()
        {
            this.commands = commands;
            SetSuggestedCustomFields();
        }

        private void SetSuggestedCustomFields()
        {
            // The nine hidden entries come after all the visible ones. IsHiddenOnSuggestedList is
            // stored as data only, and no code shown here filters on it.
            SuggestedCustomFields = new SuggestedCustomField[]{
                new SuggestedCustomField
                {
                    // A suggestion with no Definition leaves Definition null. Only the ListClosed
                    // entries "Sensitive data" and "Status" ship with a comma-separated list of
                    // values.
                    Title = "Lookup values",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 7,
                    CustomFieldClassName = "Format"
                },
                new SuggestedCustomField
                {
                    Title = "Format",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 7,
                    CustomFieldClassName = "Format"
                },
                new SuggestedCustomField
                {
                    Title = "Sample values",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 7,
                    CustomFieldClassName = "Format"
                },
                new SuggestedCustomField
                {
                    Title = "Sensitive data",
                    Definition = "Non-sensitive data, Sensitive data, Highly sensitive data",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 5,
                    CustomFieldClassName = "Classification"
                },
                new SuggestedCustomField
                {
                    Title = "Status",
                    Definition = "Active, Planned, Proposed, Deprecated, Deleted, Canceled, Unknown",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    TableVisibility = true,
                    ProcedureVisibility = true,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    TriggerVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 3,
                    CustomFieldClassName = "Status"
                },
                new SuggestedCustomField
                {
                    Title = "Owner",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    ModuleVisibility = true,
                    DocumentationVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 4,
                    CustomFieldClassName = "Role"
                },
                new SuggestedCustomField
                {
                    Title = "Data Steward",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    ModuleVisibility = true,
                    DocumentationVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 4,
                    CustomFieldClassName = "Role"
                },
                new SuggestedCustomField
                {
                    Title = "Data Custodian",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    ModuleVisibility = true,
                    DocumentationVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 4,
                    CustomFieldClassName = "Role"
                },
                new SuggestedCustomField
                {
                    Title = "Source system",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Source table",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Source column",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Transformation",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Label",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 2,
                    CustomFieldClassName = "Label"
                },
                new SuggestedCustomField
                {
                    Title = "Author",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    IsHiddenOnSuggestedList = true,
                    DocumentationVisibility = true,
                    ModuleVisibility = true,
                    TableVisibility = true,
                    ProcedureVisibility = true,
                    TriggerVisibility = true,
                    ColumnVisibility = true,
                    CustomFieldClassId = 4,
                    CustomFieldClassName = "Role"
                },
                new SuggestedCustomField
                {
                    Title = "Expert",
                    Type = CustomFieldTypeEnum.CustomFieldType.ListClosed,
                    IsHiddenOnSuggestedList = true,
                    DocumentationVisibility = true,
                    ModuleVisibility = true,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    TermVisibility = true,
                    CustomFieldClassId = 4,
                    CustomFieldClassName = "Role"
                },
                new SuggestedCustomField
                {
                    Title = "Form",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    TableVisibility = true,
                    ProcedureVisibility = true,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Form field",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    ColumnVisibility = true,
                    ParameterVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Class",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    TableVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Class property",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    ColumnVisibility = true,
                    CustomFieldClassId = 8,
                    CustomFieldClassName = "Mapping"
                },
                new SuggestedCustomField
                {
                    Title = "Encrypted",
                    Type = CustomFieldTypeEnum.CustomFieldType.Checkbox,
                    IsHiddenOnSuggestedList = true,
                    TableVisibility = true,
                    ColumnVisibility = true,
                    CustomFieldClassId = 9,
                    CustomFieldClassName = "Other"
                },
                new SuggestedCustomField
                {
                    Title = "Also known as",
                    Type = CustomFieldTypeEnum.CustomFieldType.TagsOpen,
                    IsHiddenOnSuggestedList = true,
                    TermVisibility = true,
                    CustomFieldClassId = 2,
                    CustomFieldClassName = "Label"
                }
            };
        }

        /// <summary>
        /// Converts each row with IsToDelete false and marks it as moving to an open definition.
        /// Checkbox rows get None, and every other type gets NormalToOpenSingleValueDefinition.
        /// IsOpenDefinitionType is not checked, so a non-checkbox row passed in is always marked
        /// this way. An empty sequence yields an empty list, and a null sequence throws when the
        /// foreach starts.
        /// </summary>
        public static List<CustomField> GetConvertedCustomFieldWithOpenGeneralTypeChange(IEnumerable<CustomFieldRow> openTypeCustomFields)
        {
            List<CustomField> resultCustomFields = new List<CustomField>();
            foreach (var openTypeCustomField in openTypeCustomFields)
            {
                CustomField convertedCustomField = ConvertToCustomField(openTypeCustomField, false);
                if (openTypeCustomField.Type == CustomFieldTypeEnum.CustomFieldType.Checkbox)
                {
                    convertedCustomField.GeneralTypeChange = GeneralTypeChangeEnum.None;
                }
                else
                {
                    convertedCustomField.GeneralTypeChange = GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition;
                }

                resultCustomFields.Add(convertedCustomField);
            }

            return resultCustomFields;
        }
        
        /// <summary>
        /// Returns whatever the insert command returns for the converted row. GeneralTypeChange is
        /// left as the new CustomField object has it, because ConvertToCustomField does not set it.
        /// </summary>
        public int? InsertCustomField(CustomFieldRow customField)
        {
            return commands.Manipulation.CustomFields.InsertCustomField(ConvertToCustomField(customField, false));
        }

        /// <summary>
        /// The array from GetPreparedCustomFields fits here, since it holds kept fields and
        /// IsToDelete entries together. The method returns 0 after the command call whatever the
        /// command did, so callers get no count from it.
        /// </summary>
        public virtual int UpdateCustomFields(CustomField[] convertedCustomFields, bool rebuildDictionaryIfNecessary, UpdateProgress updateProgress, bool isServerRepository = true)
        {
            commands.Manipulation.CustomFields.InsertOrUpdateOrDeleteCustomFields
                (convertedCustomFields, rebuildDictionaryIfNecessary, updateProgress, isServerRepository);
            return 0;
        }

        /// <summary>
        /// Builds the array for UpdateCustomFields. Edited fields come first, then the removals
        /// flagged IsToDelete. Only fields with a non-zero id are compared with their stored
        /// version. Stored open and edited normal gives OpenDefinitonToNormal. Stored normal and
        /// edited open gives None for a Checkbox and NormalToOpenSingleValueDefinition otherwise.
        /// When both sides agree, nothing is marked.
        /// </summary>
        public CustomField[] GetPreparedCustomFields(IEnumerable<CustomFieldRow> fields,
            IEnumerable<CustomFieldRow> fieldsToRemove, IEnumerable<CustomFieldRow> dbCustomFields)
        {
            // The conversions run eagerly through ToArray, so the GeneralTypeChange values set in
            // the loop below stay on the same objects that are concatenated at the end.
            var convertedCustomFields = ConvertToCustomFields(fields, false);
            var convertedFieldsToRemove = ConvertToCustomFields(fieldsToRemove, true);
            // Rows with CustomFieldId 0 have no stored counterpart to compare, so they keep the
            // GeneralTypeChange left by conversion.
            foreach (var convertedCustomField in convertedCustomFields.Where(x => x.CustomFieldId != 0))
            {
                // If ids repeat in dbCustomFields, the first match wins. An id missing from the
                // stored rows means no type change is recorded.
                var field = dbCustomFields.FirstOrDefault(x => x.CustomFieldId == convertedCustomField.CustomFieldId);
                if (field != null)
                {
                    // The converted object carries Type only as text from TypeToString, so the
                    // edited row is found again by id to read IsOpenDefinitionType and the enum
                    // Type.
                    var customFieldRow = fields.FirstOrDefault(x => x.CustomFieldId == convertedCustomField.CustomFieldId);
                    if (customFieldRow != null)
                    {
                        if (field.IsOpenDefinitionType && !customFieldRow.IsOpenDefinitionType)
                        {
                            convertedCustomField.GeneralTypeChange = GeneralTypeChangeEnum.OpenDefinitonToNormal;
                        }
                        else if (!field.IsOpenDefinitionType && customFieldRow.IsOpenDefinitionType)
                        {
                            convertedCustomField.GeneralTypeChange = customFieldRow.Type == CustomFieldTypeEnum.CustomFieldType.Checkbox ? GeneralTypeChangeEnum.None : GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition;
                        }
                    }
                }
            }

            // Removal entries are appended after the edited fields and are never compared with
            // stored rows, so their GeneralTypeChange is left as conversion made it.
            return convertedCustomFields.Concat(convertedFieldsToRemove).ToArray();
        }

        /// <summary>
        /// Delegates to the select command with an empty id list and true as the third argument.
        /// The method is virtual so derived types can supply their own query.
        /// </summary>
        public virtual List<CustomFieldObject> GetCustomFields(int? customFieldsLimit = null, bool? forceJoin = false)
        {
            return commands.Select.CustomFields.GetCustomFields(customFieldsLimit, new List<int>(), true);
        }

        /// <summary>
        /// Returns the distinct stored values for one custom field, in the form the select command
        /// produces.
        /// </summary>
        public List<string> GetCustomFieldDistinctValues(int customFieldId)
        {
            return commands.Select.CustomFields.GetCustomFieldDistinctValues(customFieldId);
        }

        public List<CustomFieldClassObject> GetCustomFieldClasses()
        {
            return commands.Select.CustomFields.GetCustomFieldClasses();
        }

        /// <summary>
        /// Example: the title "Data Steward" gives "data_steward". If "data_steward" and
        /// "data_steward_1" already exist, the result is "data_steward_2". Only spaces are
        /// replaced, and ToLower follows the current culture. A null title gives a null code, which
        /// is returned when no existing code is null; otherwise the suffix step yields "_1".
        /// </summary>
        public string GenerateCustomFieldCode(string title, IEnumerable<CustomFieldRow> existingFields)
        {
            var code = title?.ToLower()?.Replace(' ', '_');

            if (IsFieldCodeUnique(code, existingFields))
            {
                return code;
            }
            else
            {
                return GetNextCustomFieldCode(code, existingFields);
            }
        }

        private bool IsFieldCodeUnique(string fieldCode, IEnumerable<CustomFieldRow> existingFields)
        {
            // Uses default string equality, so the match is exact and case-sensitive. Each call
            // scans every existing code.
            return !existingFields.Select(x => x.Code).Contains(fieldCode);
        }

        /// <summary>
        /// Suffixes start at 1, and the bare code is never returned from here. The lowest free
        /// number wins rather than the highest plus one. For example, with "x" and "x_2" taken, the
        /// result is "x_1". Each candidate rescans all existing codes.
        /// </summary>
        private string GetNextCustomFieldCode(string code, IEnumerable<CustomFieldRow> existingFields)
        {
            int i = 1;
            for (; !IsFieldCodeUnique($"{code}_{i}", existingFields); i++)
            {
            }
            return $"{code}_{i}";
        }

        /// <summary>
        /// Copies the row field by field. The enum Type becomes text, and IsToDelete comes from
        /// toRemove. GeneralTypeChange is not set, which leaves that decision to the callers above.
        /// A null row throws.
        /// </summary>
        public static CustomField ConvertToCustomField(CustomFieldRow field, bool toRemove)
        {
            return new CustomField
            {
                CustomFieldId = field.CustomFieldId,
                OrdinalPosition = field.OrdinalPosition,
                FieldName = field.FieldName,
                Title = field.Title,
                Code = field.Code,
                Description = field.Description,
                TableVisibility = field.TableVisibility,
                ProcedureVisibility = field.ProcedureVisibility,
                ColumnVisibility = field.ColumnVisibility,
                RelationVisibility = field.RelationVisibility,
                KeyVisibility = field.KeyVisibility,
                TriggerVisibility = field.TriggerVisibility,
                ParameterVisibility = field.ParameterVisibility,
                ModuleVisibility = field.ModuleVisibility,
                DocumentationVisibility = field.DocumentationVisibility,
                TermVisibility = field.TermVisibility,
                Type = CustomFieldTypeEnum.TypeToString(field.Type),
                Definition = field.Definition,
                CustomFieldClassId = field.CustomFieldClassId,
                CustomFieldClassName = field.CustomFieldClassName,
                IsToDelete = toRemove
            };
        }

        public static CustomField[] ConvertToCustomFields(IEnumerable<CustomFieldRow> fields, bool toRemove)
        {
            // ToArray materialises the objects once. Without it, each enumeration would create
            // fresh copies, and changes made by callers such as GetPreparedCustomFields would be
            // lost.
            return fields.Select(x => ConvertToCustomField(x, toRemove)).ToArray();
        }

        /// <summary>
        /// Replaces the stored values of one custom field on one object. The object type is passed
        /// as its string form from TypeToString.
        /// </summary>
        public void UpdateCustomFieldValues(SharedObjectTypeEnum.ObjectType objectType, int objectId, CustomFieldDefinition customFieldDefinition)
        {
            IEnumerable<string> fieldValues = null;
            if (customFieldDefinition.CustomField.IsOpenDefinitionType)
            {
                // An open definition keeps the whole input as one trimmed value. A null FieldValue
                // gives a list holding a single null.
                fieldValues = new List<string>() { customFieldDefinition.FieldValue?.Trim() };
            }
            else
            {
                // Other types send the raw value through SplitDefinitionValues, which can yield
                // several values from one string.
                fieldValues = BaseCustomFieldsSupport.SplitDefinitionValues(new string[] { customFieldDefinition.FieldValue });
            }

            commands.Manipulation.CustomFields.UpdateCustomFieldValues(
                customFieldDefinition.CustomField.CustomFieldId, SharedObjectTypeEnum.TypeToString(objectType), objectId, fieldValues);
        }

        /// <summary>
        /// Unlike GetConvertedCustomFieldWithOpenGeneralTypeChange, this marks a type change only
        /// when the row is already an open definition type. Normal rows keep the GeneralTypeChange
        /// left by conversion.
        /// </summary>
        public static BaseWithCustomFields.CustomFieldWithValue GetCustomFieldWithValue(
            CustomFieldRow customField, string value)
        {
            BaseWithCustomFields.CustomFieldWithValue customFieldWithValue =
                new BaseWithCustomFields.CustomFieldWithValue(ConvertToCustomField(customField, false), value);
            if (customField.IsOpenDefinitionType)
            {
                if (customField.Type == CustomFieldTypeEnum.CustomFieldType.Checkbox)
                {
                    customFieldWithValue.CustomField.GeneralTypeChange = GeneralTypeChangeEnum.None;
                }
                else
                {
                    customFieldWithValue.CustomField.GeneralTypeChange = GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition;
                }
            }

            return customFieldWithValue;
        }
    }
}
