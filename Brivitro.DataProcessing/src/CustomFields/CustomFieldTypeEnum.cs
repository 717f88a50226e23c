/*
 * Maps custom field types to their stored code strings, to display labels and to labelled
 * descriptions, and sorts them into list, tag, open and closed groups. Three static dictionaries
 * hold the mappings, and each has entries for only six of the enum members. Conversions that find
 * no entry fall back to Text, so callers always get a usable value. The nested model class carries
 * a type and its description to anyone listing the available types.
 */
using System.Collections.Generic;
using System.Linq;

// ReSharper disable InconsistentNaming

namespace Brivitro.DataProcessing.CustomFields
{
    public static class CustomFieldTypeEnum
    {
        /// <summary>
        /// Short labels used by TypeToDisplayString; only these six types have a label.
        /// </summary>
        private static readonly Dictionary<CustomFieldType, string> customFieldTypeDisplayString = new
            Dictionary<CustomFieldType, string>
            {
                { CustomFieldType.Text, "Text" },
                { CustomFieldType.ListClosed, "Drop-down list (closed)" },
                { CustomFieldType.ListOpen, "Drop-down list (open)" },
                { CustomFieldType.MultiValueListClosed, "Multiselect drop-down list (closed)" },
                { CustomFieldType.Integer, "Number" },
                { CustomFieldType.Checkbox, "Checkbox" }
            };

        /// <summary>
        /// Longer labels with descriptions, used only by GetCustomFieldsTypes, which is why that
        /// method offers exactly these six types.
        /// </summary>
        private static readonly Dictionary<CustomFieldType, string> customFieldTypeWithDescriptionDisplayString =
            new
                Dictionary<CustomFieldType, string>
                {
                    { CustomFieldType.Text, "Text - accepts free-form text" },
                    { CustomFieldType.ListClosed, "Drop-down list (closed) - accepts only one value from a defined list" },
                    {
                        CustomFieldType.ListOpen,
                        "Drop-down list (open) - accepts one value from defined list/existing values and user text"
                    },
                    {
                        CustomFieldType.MultiValueListClosed,
                        "Multiselect drop-down list (closed) - accepts multiple values from defined list (drop-down form)"
                    },
                    { CustomFieldType.Integer, "Number - accepts integer values" },
                    {CustomFieldType.Checkbox, "Checkbox - binary (Yes/No) value (with undefined state)"}
                };

        /// <summary>
        /// Stored code strings; StringToType and TypeToString look up opposite sides of this
        /// dictionary.
        /// </summary>
        private static readonly Dictionary<CustomFieldType, string> customFieldTypeValueString =
            new Dictionary<CustomFieldType, string>
            {
                { CustomFieldType.Text, "TEXT" },
                { CustomFieldType.ListClosed, "LIST_CLOSED" },
                { CustomFieldType.ListOpen, "LIST_OPEN" },
                { CustomFieldType.MultiValueListClosed, "MULTI_VALUE_LIST_CLOSED" },
                { CustomFieldType.Integer, "INTEGER" },
                {CustomFieldType.Checkbox,"CHECKBOX"}
            };

        /// <summary>
        /// Matching is exact and case-sensitive. When nothing matches, FirstOrDefault returns a
        /// default pair whose Key is Text (0), so "DATE", "text" or null all become Text.
        /// </summary>
        public static CustomFieldType StringToType(string customFieldType)
        {
            return customFieldTypeValueString.FirstOrDefault(x => x.Value == customFieldType).Key;
        }

        /// <summary>
        /// A null type or one with no code string falls back to "TEXT". For example, Date gives
        /// "TEXT", and StringToType then reads that back as Text, not Date.
        /// </summary>
        public static string TypeToString(CustomFieldType? type)
        {
            return type.HasValue && customFieldTypeValueString.ContainsKey(type.Value)
                ? customFieldTypeValueString[type.Value]
                : customFieldTypeValueString[CustomFieldType.Text];
        }

        /// <summary>
        /// Uses the same fallback as TypeToString, so Hyperlink or null shows as "Text".
        /// </summary>
        public static string TypeToDisplayString(CustomFieldType? type)
        {
            return type.HasValue && customFieldTypeDisplayString.ContainsKey(type.Value)
                ? customFieldTypeDisplayString[type.Value]
                : customFieldTypeDisplayString[CustomFieldType.Text];
        }

        /// <summary>
        /// A null argument compares unequal to every member, so it gives false here and in the
        /// three checks below.
        /// </summary>
        public static bool IsTagType(CustomFieldType? customFieldType)
        {
            return
                customFieldType == CustomFieldType.TagsClosed ||
                customFieldType == CustomFieldType.TagsOpen;
        }

        /// <summary>
        /// True for the list and tag types. IsOpenDefinitionType and IsClosedDefinitionType split
        /// these five types between them with no overlap.
        /// </summary>
        public static bool IsDefinitionType(CustomFieldType? customFieldType)
        {
            return
                customFieldType == CustomFieldType.ListClosed ||
                customFieldType == CustomFieldType.ListOpen ||
                customFieldType == CustomFieldType.MultiValueListClosed ||
                customFieldType == CustomFieldType.TagsClosed ||
                customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsOpenDefinitionType(CustomFieldType? customFieldType)
        {
            return
                customFieldType == CustomFieldType.ListOpen ||
                customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsClosedDefinitionType(CustomFieldType? customFieldType)
        {
            return
                customFieldType == CustomFieldType.ListClosed ||
                customFieldType == CustomFieldType.MultiValueListClosed ||
                customFieldType == CustomFieldType.TagsClosed;
        }

        /// <summary>
        /// Builds a new list on each call, with one model per described type.
        /// </summary>
        public static List<CustomFieldTypeModel> GetCustomFieldsTypes()
        {
            return
                customFieldTypeWithDescriptionDisplayString
                    .Select(x => new CustomFieldTypeModel(x.Key, x.Value))
                    .ToList();
        }


        /// <summary>
        /// A value that is not a string becomes null through the "as" cast, TryParse then fails,
        /// and the result is an empty string. Parsing and formatting both follow the current
        /// culture.
        /// </summary>
        public static string GetDefaultFormattedDate(object input)
        {
            if (System.DateTime.TryParse(input as string, out var parsedDate))
                return parsedDate.ToShortDateString();

            return string.Empty;
        }

        public class CustomFieldTypeModel
        {
            public CustomFieldType Value { get; set; }
            public string Title { get; set; }


            public CustomFieldTypeModel(CustomFieldType value, string title)
            {
                Value = value;
                Title = title;
            }
        }

        /// <summary>
        /// Text is 0, the default value that the fallbacks in StringToType rely on.
        /// </summary>
        public enum CustomFieldType
        {
            Text = 0,
            Format = 1,
            ListClosed = 2,
            ListOpen = 3,
            MultiValueListClosed = 4,
            TagsClosed = 5,
            TagsOpen = 6,
            Hyperlink = 7,
            Integer = 8,
            Date = 9,
            Checkbox = 10
        }
    }
}
