/*
 * Extends a custom field row with its definition values, kept in two sorted sets. The first,
 * definitionValues, is replaced by SetDefinitionValues and grown by UpdateDefinitionValues. The
 * second, addedDefinitionValues, collects only values not already in definitionValues and can be
 * cleared on its own. Readers merge the two into new sets, optionally with an empty entry. The
 * class also checks and converts input for closed lists, checkboxes and integers, and builds
 * display strings describing visibility.
 */
using System;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.DataProcessing.CustomFields
{
    public class CustomFieldRowExtended : CustomFieldRow, IEnabledable
    {
        /// <summary>
        /// Only the added set is created; definitionValues stays null until SetDefinitionValues,
        /// and methods that add to or test against it need that call first.
        /// </summary>
        public CustomFieldRowExtended(CustomFieldObject row) : base(row)
        {
            addedDefinitionValues = new SortedSet<string>();
        }

        /// <summary>
        /// Canonical stored forms for checkbox values returned by
        /// GetPreparedValueForDomainValuesType.
        /// </summary>
        public const string YesValue = "Y";
        public const string NoValue = "N";

        /// <summary>
        /// Compared against the upper-cased input, so matching is case-insensitive: "yes", "True"
        /// and "t" all count as yes.
        /// </summary>
        public static readonly IEnumerable<string> AcceptableCheckboxYesValues = new[]{ YesValue
            , "YES", "1", "TRUE", "T", "CHECKED" };
        public static readonly IEnumerable<string> AcceptableCheckboxNoValues = new[]{ NoValue
            , "NO", "0", "FALSE", "F", "UNCHECKED" };
        /// <summary>
        /// INDETERMINATE passes validation but is prepared as null.
        /// </summary>
        public static readonly IEnumerable<string> AcceptableCheckboxNullValues = new[]{ "INDETERMINATE" };

        /// <summary>
        /// AlwaysVisible wins over NeverVisible. Otherwise the labels of set flags are joined in a
        /// fixed order: for example, Table and Column give "Tables/Views, Columns", and no flags
        /// give an empty string.
        /// </summary>
        public string VisibilityString
        {
            get
            {
                if (AlwaysVisible) return "All types";
                if (NeverVisible) return "None type";
                string[] visibleOn =
                {
                    DocumentationVisibility ? "Documentations" : null,
                    ModuleVisibility ? "Subject Areas" : null,
                    TableVisibility ? "Tables/Views" : null,
                    ColumnVisibility ? "Columns" : null,
                    RelationVisibility ? "Relations" : null,
                    KeyVisibility ? "Keys" : null,
                    TriggerVisibility ? "Triggers" : null,
                    ProcedureVisibility ? "Procedures/Functions" : null,
                    ParameterVisibility ? "Parameters" : null,
                };
                return string.Join(", ", visibleOn.Where(x => x != null));
            }
        }
        public string TitleVisibilityString
        {
            get
            {
                return Title + " (visibility: " + VisibilityString + ")";
            }
        }
        /// <summary>
        /// Appends ": " and the description only when one exists, e.g. "Owner (visibility: Keys):
        /// Main contact".
        /// </summary>
        public string TitleVisibilityDescriptionString
        {
            get
            {
                return TitleVisibilityString + (string.IsNullOrEmpty(Description) ? null : ": " + Description);
            }
        }

        /// <summary>
        /// Starts enabled.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public bool HasAddedDefinitionValues
        {
            get => addedDefinitionValues?.Count > 0;
        }

        /// <summary>
        /// Base set of values; null until SetDefinitionValues.
        /// </summary>
        private SortedSet<string> definitionValues;
        /// <summary>
        /// Values added on top of definitionValues, never holding one that was already there when
        /// it was added.
        /// </summary>
        private readonly SortedSet<string> addedDefinitionValues;

        /// <summary>
        /// Replaces the set with a sorted, deduplicated copy, so later changes to the argument do
        /// not affect it; a null argument throws.
        /// </summary>
        public void SetDefinitionValues(IEnumerable<string> definitionValues)
        {
            this.definitionValues = new SortedSet<string>(definitionValues);
        }

        /// <summary>
        /// Discards only the added values; definitionValues is kept.
        /// </summary>
        public void ClearAddedDefinitionValues()
        {
            addedDefinitionValues.Clear();
        }

        /// <summary>
        /// Empty input is always valid. For MultiValueListClosed, each comma piece must be a known
        /// value, so "a, b" passes only if both "a" and "b" are in definitionValues; other closed
        /// types test the trimmed whole value. Checkbox accepts the yes, no and indeterminate
        /// words, and Integer accepts what int.TryParse parses. Any other case, including other
        /// types with a non-empty value, returns false.
        /// </summary>
        public bool IsValueProperForDomainValuesType(string value)
        {
            if (string.IsNullOrEmpty(value)) return true;
            if (IsClosedDefinitionType)
            {
                if (Type == CustomFieldTypeEnum.CustomFieldType.MultiValueListClosed && !string.IsNullOrWhiteSpace(value))
                {
                    return BaseCustomFieldsSupport.SplitDefinitionValues(new[] { value })
                        .All(x => definitionValues.Contains(x));
                }
                return definitionValues.Contains(value?.Trim());
            }

            if (Type == CustomFieldTypeEnum.CustomFieldType.Checkbox)
            {
                if (AcceptableCheckboxYesValues.Contains(value?.ToUpper())
                    || AcceptableCheckboxNoValues.Contains(value?.ToUpper())
                    || AcceptableCheckboxNullValues.Contains(value?.ToUpper()))
                {
                    return true;
                }
            }
            if (Type == CustomFieldTypeEnum.CustomFieldType.Integer)
            {
                if (int.TryParse(value, out _)) return true;
            }
            return false;
        }
        /// <summary>
        /// Converts a value to its stored form. Closed types give the trimmed string. Checkbox
        /// gives "Y", "N", or null for INDETERMINATE and unknown words. Integer gives a boxed int,
        /// or null when the value does not parse. Every other type gives null.
        /// </summary>
        public object GetPreparedValueForDomainValuesType(object value)
        {
            if (IsClosedDefinitionType) return value?.ToString()?.Trim();
            else if (Type == CustomFieldTypeEnum.CustomFieldType.Checkbox)
            {
                if (AcceptableCheckboxYesValues.Contains(value?.ToString()?.ToUpper()))
                    return YesValue;
                if (AcceptableCheckboxNoValues.Contains(value?.ToString()?.ToUpper()))
                    return NoValue;
                return null;
            }
            else if (Type == CustomFieldTypeEnum.CustomFieldType.Integer)
            {
                if (int.TryParse(value?.ToString(), out int number))
                    return number;
            }
            return null;
        }

        /// <summary>
        /// Open definition types add the trimmed string as one value ("a,b" stays "a,b"); other
        /// types split it on commas into "a" and "b". Repeats are absorbed by the set.
        /// </summary>
        public void UpdateDefinitionValues(string values)
        {
            if (IsOpenDefinitionType)
                BaseCustomFieldsSupport.ConcatSingleDefinitionValue(definitionValues, values);
            else
                BaseCustomFieldsSupport.ConcatDefinitionValues(definitionValues, values);
        }

        public void UpdateDefinitionValues(IEnumerable<string> values)
        {
            if (IsOpenDefinitionType)
                BaseCustomFieldsSupport.ConcatSingleDefinitionValues(definitionValues, values);
            else
                BaseCustomFieldsSupport.ConcatDefinitionValues(definitionValues, values);
        }

        /// <summary>
        /// Feeds the row's value for columnName into the matching UpdateDefinitionValues overload.
        /// </summary>
        public void UpdateDefinitionValues(Model.Data.Common.CustomFields.CustomFieldsData row, string columnName)
        {
            UpdateDefinitionValues(row.GetField(columnName));
        }

        /// <summary>
        /// Returns a new set, so callers cannot change the stored one; added values are split on
        /// commas here. While definitionValues is still null, it returns an empty list even if
        /// added values exist.
        /// </summary>
        public IEnumerable<string> GetDefinitionValues()
        {
            if (definitionValues == null) return new List<string>();

            var result = new SortedSet<string>(definitionValues);

            BaseCustomFieldsSupport.ConcatDefinitionValues(result, addedDefinitionValues);

            return result;
        }
        /// <summary>
        /// Same merge, but added values are trimmed and kept whole instead of being split.
        /// </summary>
        public IEnumerable<string> GetSingleDefinitionValues()
        {
            if (definitionValues == null) return new List<string>();

            var result = new SortedSet<string>(definitionValues);

            BaseCustomFieldsSupport.ConcatSingleDefinitionValues(result, addedDefinitionValues);

            return result;
        }

        /// <summary>
        /// isSingleValue keeps additionalValues as one entry; otherwise it is split on commas
        /// first.
        /// </summary>
        public IEnumerable<string> GetDefinitionValues(string additionalValues, bool isSingleValue, bool addEmptyValue)
        {
            if (isSingleValue)
                return GetDefinitionValues(new[] { additionalValues }, addEmptyValue);
            else
                return GetDefinitionValues(BaseCustomFieldsSupport.SplitDefinitionValues(additionalValues), addEmptyValue);
        }

        /// <summary>
        /// When there is something to add, returns a new set: definitionValues (or nothing if
        /// null), an optional empty entry, then the added values and singleAdditionalValues. These
        /// are trimmed and empty ones are dropped, but they are not split. With nothing to add and
        /// no empty entry requested, it returns the stored definitionValues set itself, which may
        /// be null, so callers must not modify it.
        /// </summary>
        public IEnumerable<string> GetDefinitionValues(IEnumerable<string> singleAdditionalValues, bool addEmptyValue)
        {
            if (addedDefinitionValues.Count > 0 || singleAdditionalValues.Count() > 0)
            {
                var additionalValues = new List<string>(addedDefinitionValues);
                var result = new SortedSet<string>(definitionValues ?? Enumerable.Empty<string>());
                if (addEmptyValue)
                {
                    // Added before the merge. The empty-value filter in
                    // ConcatSingleDefinitionValues applies only to additions, so this entry stays.
                    result.Add(string.Empty);
                }
                if (singleAdditionalValues.Count() > 0)
                    additionalValues.AddRange(singleAdditionalValues);

                BaseCustomFieldsSupport.ConcatSingleDefinitionValues(result, additionalValues);

                return result;
            }
            else
            {
                if (addEmptyValue)
                {
                    return new SortedSet<string>(definitionValues ?? Enumerable.Empty<string>()) { string.Empty };
                }
                return definitionValues;
            }
        }

        /// <summary>
        /// Adds the trimmed value only if it is not already a definition value; while
        /// definitionValues is null, nothing is added.
        /// </summary>
        public void UpdateAddedDefinitionSingleValue(string value)
        {
            BaseCustomFieldsSupport.ConcatSingleDefinitionValue(addedDefinitionValues, value, definitionValues);
        }
        
        /// <summary>
        /// Splits on commas and keeps only pieces absent from definitionValues, which must already
        /// be set because Except rejects null.
        /// </summary>
        public void UpdateAddedDefinitionValues(string values)
        {
            BaseCustomFieldsSupport.ConcatDefinitionValues(addedDefinitionValues, values, definitionValues);
        }

        public void UpdateAddedDefinitionValues(IEnumerable<string> values)
        {
            BaseCustomFieldsSupport.ConcatDefinitionValues(addedDefinitionValues, values, definitionValues);
        }

        /// <summary>
        /// Splits each value on commas and adds the pieces straight to definitionValues, bypassing
        /// the added set.
        /// </summary>
        private void UpdateDefinitionValuesWithPreparedValues(IEnumerable<string> valuesToAdd)
        {
            BaseCustomFieldsSupport.ConcatDefinitionValues(definitionValues, valuesToAdd);
        }
    }
}
