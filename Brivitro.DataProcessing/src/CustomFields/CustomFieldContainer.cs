/*
 * Keeps the custom field values for one object. A BaseCustomFieldsSupport supplies the field
 * definitions, and RetrieveCustomFields fills CustomFieldsData with one CustomFieldDefinition per
 * defined field, either with empty values or with values read from a data source. The other
 * methods look up and set those values, filter them by visibility or by a list of field rows, and
 * order them by OrdinalPosition and then Title. They render the result as text or as an XML
 * element. UpdateCustomFieldDefinitionValues passes open-definition fields, with ObjectType and
 * ObjectId, to a caller delegate, so ObjectId and the field data must be set first.
 */
using static Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Linq;

namespace Brivitro.DataProcessing.CustomFields
{
    public class CustomFieldContainer
    {
        #region properties

        public static readonly string PlainTextNewLineSeparator = System.Environment.NewLine;
        public static readonly string HtmlNewLineSeparator = @"<br/>";

        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }
        public int? ObjectId { get; private set; }
        /// <summary>
        /// Stays null until a RetrieveCustomFields overload runs; until then lookups return null
        /// and GetValidFields yields nothing.
        /// </summary>
        public CustomFieldDefinition[] CustomFieldsData { get; set; }
        public BaseCustomFieldsSupport CustomFields { get; set; }
        /// <summary>
        /// Optional; when null, GetCustomFieldString falls back to the "Title: value" form.
        /// </summary>
        public FormatCustomFieldDelegate FormatCustomField { get; set; }
        /// <summary>
        /// Only the GetValidFields overload that takes an object type reads this flag;
        /// UpdateCustomFieldDefinitionValues always passes false instead.
        /// </summary>
        public bool AreFieldsVisibleIfSelectedOnly { get; set; } = true;
        /// <summary>
        /// Used by GetCustomFieldsString to join the formatted field lines.
        /// </summary>
        public string CustomFieldsStringValuesSeparator { get; set; } = System.Environment.NewLine;

        #endregion

        #region constructor

        /// <summary>
        /// Leaves ObjectId null, so UpdateCustomFieldDefinitionValues does nothing until
        /// SetObjectId gives a nonzero id.
        /// </summary>
        public CustomFieldContainer(BaseCustomFieldsSupport customFields)
        {
            CustomFields = customFields;
        }

        public CustomFieldContainer(
            SharedObjectTypeEnum.ObjectType objectType,
            int? objectId,
            BaseCustomFieldsSupport customFields)
        {
            ObjectType = objectType;
            ObjectId = objectId;
            CustomFields = customFields;
        }

        public CustomFieldContainer(
            BaseCustomFieldsSupport customFields,
            FormatCustomFieldDelegate formatCustomField)
            : this(customFields)
        {
            FormatCustomField = formatCustomField;
        }

        public CustomFieldContainer(
            BaseCustomFieldsSupport customFields,
            FormatCustomFieldDelegate formatCustomField,
            string customFieldsStringValuesSeparator)
            : this(customFields, formatCustomField)
        {
            CustomFieldsStringValuesSeparator = customFieldsStringValuesSeparator;
        }

        #endregion

        #region public methods

        public void SetObjectId(int? objectId)
        {
            ObjectId = objectId;
        }

        public void SetObjectType(SharedObjectTypeEnum.ObjectType objectType)
        {
            ObjectType = objectType;
        }

        /// <summary>
        /// Only open-definition entries with a non-empty value count, grouped by CustomFieldId. The
        /// first entry of each group receives every value in that group, then its added values are
        /// cleared. Example: entries for id 5 with "A" and "B", plus id 7 with "", give id 5's
        /// first field ["A","B"]; id 7 is skipped.
        /// </summary>
        public static void UpdateDefinitionValues(IEnumerable<CustomFieldDefinition> enumerable)
        {
            foreach (var group in enumerable.Where(x => x.CustomField.IsOpenDefinitionType &&
                                                        !string.IsNullOrEmpty(x.FieldValue)).GroupBy(x => x.CustomField.CustomFieldId))
            {
                var firstField = group.FirstOrDefault();
                firstField?.CustomField.UpdateDefinitionValues(group.Select(x => x.FieldValue));
                firstField?.CustomField.ClearAddedDefinitionValues();
            }
        }

        /// <summary>
        /// Needs CustomFields to be set; the object type decides which fields GetVisibleFields
        /// returns.
        /// </summary>
        public void ClearAddedDefinitionValues(SharedObjectTypeEnum.ObjectType? objectType)
        {
            foreach (
                var cf in
                CustomFields.GetVisibleFields(objectType).Where(x => x.IsOpenDefinitionType))
            {
                cf.ClearAddedDefinitionValues();
            }
        }

        /// <summary>
        /// Replaces CustomFieldsData with one entry per defined field, each with an empty value.
        /// </summary>
        public void RetrieveCustomFields()
        {
            CustomFieldsData = RetrieveCustomFieldsPrivate();
        }

        /// <summary>
        /// A null data source gives an empty array, while a null CustomFields gives a null array.
        /// </summary>
        public void RetrieveCustomFields(CustomFieldsData customFieldsData)
        {
            CustomFieldsData = RetrieveCustomFieldsPrivate(customFieldsData);
        }

        public void RetrieveCustomFields(ICustomFieldsDataAccess customFieldsData)
        {
            CustomFieldsData = RetrieveCustomFieldsPrivate(customFieldsData);
        }

        /// <summary>
        /// The name comparison is an exact, case-sensitive string match, and the first matching
        /// entry wins.
        /// </summary>
        public CustomFieldDefinition GetCustomField(string fieldName)
        {
            return CustomFieldsData?.FirstOrDefault(x =>
                x.CustomField?.FieldName == fieldName);
        }

        public CustomFieldDefinition GetCustomField(int customFieldId)
        {
            return CustomFieldsData?.FirstOrDefault(x =>
                x.CustomField?.CustomFieldId == customFieldId);
        }

        /// <summary>
        /// An unknown name, or data not yet retrieved, is ignored without error.
        /// </summary>
        public void SetCustomFieldValue(string fieldName, string value)
        {
            var customField = GetCustomField(fieldName);
            if (customField != null)
                customField.FieldValue = value;
        }

        public string GetCustomFieldValue(string fieldName)
        {
            var customField = GetCustomField(fieldName);
            return customField?.FieldValue;
        }

        /// <summary>
        /// Takes only visible fields that have a value. An entry whose title is empty formats to
        /// null, which string.Join writes as an empty segment. Example: Color=Red and Size=L with
        /// the defaults give "Color: Red" and "Size: L" joined by a newline.
        /// </summary>
        public string GetCustomFieldsString(SharedObjectTypeEnum.ObjectType? objectType)
        {
            var customFieldStrings = GetValidFields(objectType, true)
                .Select(x => GetCustomFieldString(x));
            return string.Join(CustomFieldsStringValuesSeparator, customFieldStrings);
        }

        /// <summary>
        /// Also returns true when the data has not been retrieved or the id is not found.
        /// </summary>
        public bool IsCustomFieldNullOrEmpty(int customFieldId)
        {
            return GetCustomField(customFieldId)?.IsNullOrEmpty ?? true;
        }

        /// <summary>
        /// Builds &lt;CustomFields&gt;&lt;Data&gt; holding each matching field's XElementValue,
        /// with no check on value or visibility.
        /// </summary>
        public XElement GetCustomFieldsDataXElement(IEnumerable<CustomFieldRowExtended> customFieldsDefinition)
        {
            return new XElement("CustomFields",
                new XElement("Data",
                    GetValidFields(customFieldsDefinition)
                        .Select(x => x.XElementValue)));
        }

        /// <summary>
        /// Keeps entries whose CustomFieldId appears in the given rows, which are rescanned once
        /// per entry. The empty branch's OrderBy(x =&gt; 1) only gives it the IOrderedEnumerable
        /// return type. Filtering is deferred, so field values are read when the result is
        /// enumerated.
        /// </summary>
        public IOrderedEnumerable<CustomFieldDefinition> GetValidFields(IEnumerable<CustomFieldRowExtended> customFieldsDefinition)
        {
            return CustomFieldsData != null
                ? CustomFieldsData
                    .Where(x => 
                        x.CustomField != null &&
                        customFieldsDefinition.Any(y => y.CustomFieldId == x.CustomField.CustomFieldId))
                    .OrderBy(x => x.OrdinalPosition)
                    .ThenBy(x => x.CustomField.Title)
                : Enumerable.Empty<CustomFieldDefinition>().OrderBy(x => 1);
        }

        /// <summary>
        /// With mustHaveValue false, visible fields with empty values are included too.
        /// </summary>
        public XElement GetCustomFieldsDataXElement(SharedObjectTypeEnum.ObjectType? objectType, bool mustHaveValue = true)
        {
            return  new XElement("CustomFields",
                        new XElement("Data",
                          GetValidFields(objectType, mustHaveValue)
                                .Select(x => x.XElementValue)));
        }

        /// <summary>
        /// Visibility is tested against the given type together with
        /// AreFieldsVisibleIfSelectedOnly. Entries without a CustomField are dropped before any
        /// member of CustomField is read.
        /// </summary>
        public IOrderedEnumerable<CustomFieldDefinition> GetValidFields(SharedObjectTypeEnum.ObjectType? objectType, bool mustHaveValue)
        {
            return CustomFieldsData != null
                ? CustomFieldsData
                    .Where(x => x.CustomField != null &&
                                x.CustomField.IsFieldVisible(objectType, AreFieldsVisibleIfSelectedOnly) &&
                                (!mustHaveValue ||
                                 !string.IsNullOrEmpty(x.FieldValue)))
                    .OrderBy(x => x.OrdinalPosition)
                    .ThenBy(x => x.CustomField.Title)
                : Enumerable.Empty<CustomFieldDefinition>().OrderBy(x => 1);
        }

        public void UpdateCustomFieldDefinitionValues(SharedObjectTypeEnum.ObjectType? objectType, UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            // A missing or zero id, or an UnresolvedEntity type, means there is no stored object
            // to attach values to, so the method returns.
            if (ObjectId == null || ObjectId == 0 || ObjectType == SharedObjectTypeEnum.ObjectType.UnresolvedEntity)
                return;

            // Requires CustomFieldsData to be retrieved and every entry to carry a CustomField.
            // The visibility test ignores AreFieldsVisibleIfSelectedOnly.
            foreach (var customField in CustomFieldsData.Where(x => 
                         x.CustomField.IsFieldVisible(objectType, false) &&
                         x.CustomField.IsOpenDefinitionType))
            {
                // The delegate always receives the container's own ObjectType, even when a
                // different objectType was used for visibility.
                updateCustomFieldValuesDelegate(ObjectType, ObjectId.Value, customField);
            }
        }

        public void UpdateCustomFieldDefinitionValues(UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            // Uses the container's own ObjectType for the visibility test as well.
            UpdateCustomFieldDefinitionValues(ObjectType, updateCustomFieldValuesDelegate);
        }

        public static void SaveValuesForDefinition(IEnumerable<CustomFieldContainer> customFieldContainers, UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            foreach (var customFieldContainer in customFieldContainers)
            {
                // Each container is checked against its own ObjectType and ObjectId, so containers
                // without a usable id are skipped.
                customFieldContainer.UpdateCustomFieldDefinitionValues(customFieldContainer.ObjectType, updateCustomFieldValuesDelegate);
            }
        }

        public static void SaveValuesForDefinition(CustomFieldContainer customFieldContainer, UpdateCustomFieldValuesDelegate updateCustomFieldValuesDelegate)
        {
            customFieldContainer.UpdateCustomFieldDefinitionValues(customFieldContainer.ObjectType, updateCustomFieldValuesDelegate);
        }

        #endregion




        #region private methods

        private string GetCustomFieldString(CustomFieldDefinition customField)
        {
            // Either part may be missing; a null or empty title or value yields null instead of a
            // formatted line.
            string title = customField?.CustomField?.Title;
            string value = customField?.FieldValue;

            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(value))
                return null;

            if (FormatCustomField != null)
            {
                return FormatCustomField(title, value);
            }
            else
            {
                return FormatCustomFieldDefault(title, value);
            }
        }

        string FormatCustomFieldDefault(string title, string fieldValue)
        {
            return title + ": " + fieldValue;
        }

        /// <summary>
        /// Fills one slot per field, in CustomFields.Fields order. Each field is looked up by name,
        /// its raw value is read from the data under the same name, converted with
        /// PrepareValue.ToString, then adjusted by PrepareCustomFieldValue for that field.
        /// </summary>
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate(ICustomFieldsDataAccess data)
        {
            if (data == null)
                return new CustomFieldDefinition[] { };

            if (CustomFields != null)
            {
                var definitionValues = new CustomFieldDefinition[CustomFields.Fields.Count];
                int ver = 0;
                foreach (var field in CustomFields.Fields)
                {
                    var customField = CustomFields.GetField(field.FieldName);

                    definitionValues[ver++] = new CustomFieldDefinition(CustomFields.GetField(field.FieldName),
                        BaseCustomFieldsSupport.PrepareCustomFieldValue(
                            customField,
                            PrepareValue.ToString(data.GetField(customField.FieldName))));
                }

                return definitionValues;
            }

            return null;
        }

        /// <summary>
        /// Same steps as the overload above, reading raw values from a CustomFieldsData source
        /// instead.
        /// </summary>
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate(CustomFieldsData data)
        {
            if (data == null)
                return new CustomFieldDefinition[] { };

            if (CustomFields != null)
            {
                var definitionValues = new CustomFieldDefinition[CustomFields.Fields.Count];
                int ver = 0;
                foreach (var field in CustomFields.Fields)
                {
                    var customField = CustomFields.GetField(field.FieldName);

                    definitionValues[ver++] = new CustomFieldDefinition(CustomFields.GetField(field.FieldName),
                        BaseCustomFieldsSupport.PrepareCustomFieldValue(
                            customField,
                            PrepareValue.ToString(data.GetField(customField.FieldName))));
                }

                return definitionValues;
            }

            return null;
        }

        /// <summary>
        /// Used when no stored values exist; every entry starts with an empty string.
        /// </summary>
        private CustomFieldDefinition[] RetrieveCustomFieldsPrivate()
        {
            if (CustomFields != null)
            {
                var definitionValues = new CustomFieldDefinition[CustomFields.Fields.Count];
                int ver = 0;
                foreach (var field in CustomFields.Fields)
                {
                    definitionValues[ver++] = new CustomFieldDefinition(CustomFields.GetField(field.FieldName),
                        string.Empty);
                }

                return definitionValues;
            }

            return null;
        }

        #endregion

        #region delegates

        /// <summary>
        /// Receives a field's title and its non-empty value and returns the text line for it.
        /// </summary>
        public delegate string FormatCustomFieldDelegate(string fieldTitle, string fieldVelue);
        /// <summary>
        /// Called once per visible open-definition field of a container that has a usable id.
        /// </summary>
        public delegate void UpdateCustomFieldValuesDelegate(SharedObjectTypeEnum.ObjectType objectType, int objectId, CustomFieldDefinition customFieldDefinition);

        #endregion
    }
}
