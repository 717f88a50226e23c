/*
 * Pairs one extended custom field row with its raw text value and derives views from them: an
 * emptiness check, the field's position and an XML element. GetFieldName builds field names from a
 * fixed prefix, so index 3 gives "field3".
 */
using Brivitro.Shared.Enums;
using System;
using System.Xml.Linq;

namespace Brivitro.DataProcessing.CustomFields
{
    public class CustomFieldDefinition
    {
        public const string FieldNamePrefix = "field";

        public CustomFieldDefinition(CustomFieldRowExtended customField, string fieldValue)
        {
            CustomField = customField;
            FieldValue = fieldValue;
        }

        public CustomFieldRowExtended CustomField { get; set; }
        public string FieldValue { get; set; }
        /// <summary>
        /// Null and an empty string both count as empty. A value of only whitespace does not.
        /// </summary>
        public bool IsNullOrEmpty
        {
            get
            {
                return String.IsNullOrEmpty(FieldValue);
            }
        }

        public int? OrdinalPosition
        {
            get
            {
                // Null when no row is attached.
                return CustomField?.OrdinalPosition;
            }
        }

        /// <summary>
        /// With no row, this yields an empty CustomField element. A null title, description or
        /// value yields an empty child element, because LINQ to XML ignores null content.
        /// </summary>
        public XElement XElementValue
        {
            get
            {

                if (CustomField != null)
                {
                    return new XElement("CustomField",
                        new XElement("Type", CustomFieldTypeEnum.TypeToString(CustomField.Type)),
                        new XElement("Title", CustomField.Title),
                        new XElement("Description", CustomField.Description),
                        new XElement("Value", FieldValue));
                }
                else
                {
                    return new XElement("CustomField");
                }
            }
        }

        public static String GetFieldName(int index)
        {
            return FieldNamePrefix + index.ToString();
        }

    }
}
