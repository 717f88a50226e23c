/*
 * Shared support for a list of custom field definitions. Fields can only be assigned by a derived
 * class, and the overridable LoadCustomFields and LoadDistinctValues do nothing here. The rest of
 * the class looks fields up by name, id, index or code, filters them by object type for XML export
 * or for marking fields active, and toggles selection. Static helpers turn comma-joined definition
 * values into trimmed single values, merge them into sorted sets, and rebuild normalised ",
 * "-joined strings for storing a field value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.CustomFields;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Model.Data.Interfaces;


namespace Brivitro.DataProcessing.CustomFields
{
    public class BaseCustomFieldsSupport
    {
        /// <summary>
        /// Splitting uses only the comma, so a space inside a value never splits it.
        /// </summary>
        public static readonly string[] ListSeparators = new[] { "," };
        /// <summary>
        /// Only used as joined text via new string(...), which gives the ", " separator, so "a,b"
        /// is rewritten as "a, b".
        /// </summary>
        public static readonly char[] ListSeparatorsForString = new[] { ',', ' ' };

        /// <summary>
        /// Null until a derived class assigns it. The lookup methods below dereference it directly,
        /// while SelectAll and UnselectAll tolerate null.
        /// </summary>
        public List<CustomFieldRowExtended> Fields { get; protected set; }

        /// <summary>
        /// The base version leaves Fields untouched; customFieldsLimit and idsToLoad are ignored
        /// here.
        /// </summary>
        public virtual void LoadCustomFields(int customFieldsLimit, IEnumerable<int> idsToLoad = null)
        {
            
        }

        /// <summary>
        /// Fields must be loaded before distinct values, so the order of these two calls matters;
        /// distinct values are then loaded with a null object type.
        /// </summary>
        public void LoadCustomFields(int customFieldsLimit, bool loadDefinitionValues, IEnumerable<int> idsToLoad = null)
        {
            LoadCustomFields(customFieldsLimit, idsToLoad);
            if (loadDefinitionValues)
            {
                LoadDistinctValues(null);
            }
        }

        /// <summary>
        /// Matches either FieldName or FieldPropertyName and returns the first hit, or null when
        /// nothing matches.
        /// </summary>
        public CustomFieldRowExtended GetField(string fieldName)
        {
            return Fields.FirstOrDefault(x => x.FieldName == fieldName || x.FieldPropertyName == fieldName);
        }

        /// <summary>
        /// Resolves the index to a name through CustomFieldDefinition.GetFieldName and compares it
        /// only with FieldName, not FieldPropertyName.
        /// </summary>
        public CustomFieldRowExtended GetField(int index)
        {
            return Fields.FirstOrDefault(x => x.FieldName == CustomFieldDefinition.GetFieldName(index));
        }

        /// <summary>
        /// Null when no field exists for the index.
        /// </summary>
        public int? GetOrdinalPosition(int index)
        {
            return GetField(index)?.OrdinalPosition;
        }

        public CustomFieldRowExtended GetFieldById(int id)
        {
            return Fields.FirstOrDefault(x => x.CustomFieldId == id);
        }

        /// <summary>
        /// Several fields can share a code, so every matching id is returned; the query is lazy and
        /// reads Fields on enumeration.
        /// </summary>
        public IEnumerable<int> GetFieldByCode(string code)
        {
            return Fields.Where(x => x.Code == code).Select(x => x.CustomFieldId);
        }

        /// <summary>
        /// Empty in the base; objectType is ignored here.
        /// </summary>
        public virtual void LoadDistinctValues(ObjectType? objectType)
        {
        }

        /// <summary>
        /// Splits on commas, trims, drops repeats keeping first-seen order and joins with ", ": "
        /// b,a,b" becomes "b, a". Null stays null, and an empty string gives an empty string.
        /// </summary>
        public static string GetValuesString(string value)
        {
            return value == null ? value : string.Join(new string(ListSeparatorsForString), SplitDefinitionValues(value)?.Distinct());
        }

        /// <summary>
        /// Same normalisation, but with order set the distinct values are sorted with the default
        /// string comparer, so "b,a,b" becomes "a, b".
        /// </summary>
        public static string GetUniqueValuesString(string value, bool order = false)
        {
            if (value == null)
                return value;

            var definitionValues = SplitDefinitionValues(value)?.Distinct();
            if (order)
            {
                definitionValues = definitionValues?.OrderBy(x => x);
            }
            return string.Join(new string(ListSeparatorsForString), definitionValues);
        }

        /// <summary>
        /// Each non-empty entry is split on commas, and empty pieces are dropped before trimming.
        /// So "a, ,b" yields "a", "" and "b": a whitespace-only piece survives as an empty string.
        /// Null input gives null, and the result is lazy.
        /// </summary>
        public static IEnumerable<string> SplitDefinitionValues(IEnumerable<string> joinedValues)
        {
            if (joinedValues == null)
            {
                return null;
            }
            IEnumerable<string> singlePossiblyEmptyValues = joinedValues.Where(x => !string.IsNullOrEmpty(x))
                ?.SelectMany(x => x?.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries));
            if (singlePossiblyEmptyValues == null)
            {
                return null;
            }
            return singlePossiblyEmptyValues.Select(x => x?.Trim());
        }

        /// <summary>
        /// Lets a single string be passed directly: it is wrapped in an array, null or empty
        /// entries are dropped and the rest are trimmed before splitting. A null string therefore
        /// yields an empty sequence rather than null.
        /// </summary>
        public static IEnumerable<string> SplitDefinitionValues(params string[] joinedValues)
        {
            return SplitDefinitionValues(joinedValues?.Where(x => !string.IsNullOrEmpty(x))?.Select(x => x.Trim())?.AsEnumerable());
        }

        /// <summary>
        /// Set semantics discard repeats; a null string adds nothing because the params overload
        /// yields an empty sequence.
        /// </summary>
        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, string additionalValues)
        {
            definitionValues.AddRange(SplitDefinitionValues(additionalValues));
        }

        /// <summary>
        /// Split values already in exceptList are skipped; exceptList must not be null, as
        /// Enumerable.Except rejects it.
        /// </summary>
        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, string additionalValues, SortedSet<string> exceptList)
        {
            definitionValues.AddRange(SplitDefinitionValues(additionalValues).Except(exceptList));
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues)
        {
            // A null or empty sequence adds nothing.
            if (additionalValues != null && additionalValues.Count() > 0)
            {
                definitionValues.AddRange(SplitDefinitionValues(additionalValues));
            }
        }

        public static void ConcatDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues, SortedSet<string> exceptList)
        {
            if (additionalValues != null && additionalValues.Count() > 0)
            {
                definitionValues.AddRange(SplitDefinitionValues(additionalValues).Except(exceptList));
            }
        }

        /// <summary>
        /// Adds the trimmed value as one entry without splitting on commas, so "a,b" stays a single
        /// value; null or empty input is ignored.
        /// </summary>
        public static void ConcatSingleDefinitionValue(SortedSet<string> definitionValues, string additionalValue)
        {
            if (!string.IsNullOrEmpty(additionalValue))
                definitionValues.Add(additionalValue.Trim());
        }

        /// <summary>
        /// Trims first, then adds only a non-empty value absent from exceptList. Unlike the
        /// Except-based overloads, a null exceptList means nothing is added.
        /// </summary>
        public static void ConcatSingleDefinitionValue(SortedSet<string> definitionValues, string additionalValue, SortedSet<string> exceptList)
        {
            additionalValue = additionalValue?.Trim();
            if (!string.IsNullOrEmpty(additionalValue) && exceptList != null && !exceptList.Contains(additionalValue))
                definitionValues.Add(additionalValue);
        }
        
        /// <summary>
        /// Each non-empty entry is trimmed and added whole, with no comma splitting;
        /// additionalValues itself must not be null, since Count() is called on the filtered
        /// result.
        /// </summary>
        public static void ConcatSingleDefinitionValues(SortedSet<string> definitionValues, IEnumerable<string> additionalValues)
        {
            var additionalValuesTrimmed = additionalValues?.Where(x => !string.IsNullOrEmpty(x))?.Select(x => x.Trim());
            if (additionalValuesTrimmed.Count() > 0)
                definitionValues.AddRange(additionalValuesTrimmed);
        }

        /// <summary>
        /// Normalises a value before storing it. Definition-type fields get a deduplicated ",
        /// "-joined string, with null treated as empty. MultiValueListClosed values are also
        /// sorted, so "c,a,c" becomes "a, c", while other list and tag types keep first-seen order
        /// ("c, a"). Non-definition fields return the input unchanged, null included.
        /// </summary>
        public static string PrepareCustomFieldValue(CustomFieldRowExtended customField, string customFieldValue)
        {
            if (customField.IsDefinitionType)
            {
                string value = (customFieldValue ?? string.Empty).ToString();
                if (!IsTagType(customField.Type))
                {
                    return customField.Type == CustomFieldType.MultiValueListClosed ? GetUniqueValuesString(value, true) : GetValuesString(value);
                }
                return GetUniqueValuesString(value);
            }
            else
            {
                return customFieldValue;
            }
        }

        /// <summary>
        /// Produces &lt;CustomFields&gt;&lt;Definition&gt; with one &lt;CustomField&gt; per
        /// definition holding Title and Description; a null sequence leaves Definition empty,
        /// because XElement ignores null content.
        /// </summary>
        public XElement GetCustomFieldsDefinitionXElement(IEnumerable<CustomFieldRowExtended> customFieldsDefinitions)
        {
            return new XElement("CustomFields",
                new XElement("Definition",
                    customFieldsDefinitions?.Select(x =>
                        new XElement("CustomField",
                            new XElement("Title", x.Title),
                            new XElement("Description", x.Description)
                        ))
                )
            );
        }
        
        /// <summary>
        /// Exports every field visible for objectType (IsFieldVisible called with true), ordered by
        /// OrdinalPosition then Title.
        /// </summary>
        public XElement GetCustomFieldsDefinitionXElement(ObjectType? objectType)
        {
            var customFieldsDefinitions = Fields
                .Where(x => x.IsFieldVisible(objectType, true))
                .OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Title);

            return GetCustomFieldsDefinitionXElement(customFieldsDefinitions);
        }

        public XElement GetCustomFieldsDefinitionXElement(ObjectType? objectType, IEnumerable<ISupportsCustomFields> rows, bool anyMustHaveValue = true)
        {
            var customFieldsDefinitions = GetCustomFieldsDefinition(objectType, rows, anyMustHaveValue);

            return GetCustomFieldsDefinitionXElement(customFieldsDefinitions);
        }

        /// <summary>
        /// With anyMustHaveValue, a visible field is kept only if at least one row has a non-null
        /// CustomFields holding a non-empty value for its id. Null rows then keep nothing, because
        /// comparing the null result with true gives false. Without anyMustHaveValue, every visible
        /// field is kept. The result is lazy, so Fields and rows are read on enumeration.
        /// </summary>
        public IEnumerable<CustomFieldRowExtended> GetCustomFieldsDefinition(ObjectType? objectType, IEnumerable<ISupportsCustomFields> rows, bool anyMustHaveValue = true)
        {
            return Fields
                .Where
                    (x => x.IsFieldVisible(objectType, true)
                    && (anyMustHaveValue
                        ? (rows?.Any(y => y.CustomFields != null && !y.CustomFields.IsCustomFieldNullOrEmpty(x.CustomFieldId))) == true
                        : true
                    )
                )
                .OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Title);
        }
        
        /// <summary>
        /// A null objectType returns the Fields list itself, so changes to the result change
        /// Fields. Otherwise a new filtered list is built, with IsFieldVisible called with false.
        /// </summary>
        public List<CustomFieldRowExtended> GetVisibleFields(ObjectType? objectType)
        {
            return objectType == null ? Fields : Fields?.Where(x=> x.IsFieldVisible(objectType, false)).ToList();
        }

        /// <summary>
        /// Yields ColumnIndex values, not CustomFieldId.
        /// </summary>
        public IEnumerable<int> GetFieldsIds()
        {
            return Fields.Select(x => x.ColumnIndex);
        }

        /// <summary>
        /// Marks every field visible for objectType as active by FieldName; a null objectType marks
        /// all fields. This overload and the next take two different CustomFieldsData types and
        /// share the same logic.
        /// </summary>
        public void SetCustomFieldsAsActive(ObjectType? objectType, Data.Base.Commands.Results.Base.CustomFieldsData data)
        {
            var customFields = GetVisibleFields(objectType);

            foreach (var customField in customFields)
            {
                data.SetFieldAsActive(customField.FieldName);
            }
        }

        public void SetCustomFieldsAsActive(ObjectType? objectType, CustomFieldsData data)
        {
            var customFields = GetVisibleFields(objectType);

            foreach (var customField in customFields)
            {
                data.SetFieldAsActive(customField.FieldName);
            }
        }

        public void SelectAll()
        {
            Fields?.ForEach(x => x.IsSelected = true);
        }

        public void UnselectAll()
        {
            Fields?.ForEach(x => x.IsSelected = false);
        }
    }

    public static class SortedSetExtensions
    {
        /// <summary>
        /// Adds each value; the set ignores repeats and keeps its sort order. values is enumerated
        /// fully, so it must not be null.
        /// </summary>
        public static void AddRange(this SortedSet<string> sortedSet, IEnumerable<string> values)
        {
            foreach (var value in values)
            {
                sortedSet.Add(value);
            }
        }
    }
}
