/*
 * Maps custom field kinds among an enum, stored upper-case codes, short display labels and longer
 * descriptions, and groups kinds into families through predicate methods. Three static tables hold
 * the mappings. Format and TagsClosed appear in none of them, so the conversions fall back to Text
 * for them, while the predicates still recognise TagsClosed. The description table is an
 * OrderedDictionary, so its insertion order drives both the list from GetCustomFieldsTypes and the
 * 1-based position from GetIndexOfCFType. All state is static and read-only, so no setup or call
 * order is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public static class CustomFieldTypeEnum
    {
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
            Checkbox = 10,
            User = 11,
            Color = 12
        }

        /// <summary>
        /// Equals the stored code that customFieldTypeValueString gives for User.
        /// </summary>
        public const string CF_USER_TYPE = "USER";

        private static readonly Dictionary<CustomFieldType, string> customFieldTypeDisplayString =
            new Dictionary<CustomFieldType, string>
            {
                { CustomFieldType.Text, "Text" },
                { CustomFieldType.ListClosed, "Drop-down list (closed)" },
                { CustomFieldType.ListOpen, "Drop-down list (open)" },
                { CustomFieldType.MultiValueListClosed, "Multiselect drop-down list (closed)" },
                { CustomFieldType.TagsOpen, "Tags" },
                { CustomFieldType.Hyperlink, "URL" },
                { CustomFieldType.Integer, "Number" },
                { CustomFieldType.Date, "Date" },
                { CustomFieldType.Checkbox, "Checkbox" },
                { CustomFieldType.User, "User selection" },
                { CustomFieldType.Color, "Color" },
            };

        /// <summary>
        /// Kept ordered because GetCustomFieldsTypes and GetIndexOfCFType both depend on this
        /// insertion order, so reordering entries changes the listed order and every returned
        /// index.
        /// </summary>
        private static readonly OrderedDictionary customFieldTypeWithDescriptionDisplayString =
            new OrderedDictionary
            {
                { CustomFieldType.Text, "Text - accepts free-form text" },
                { CustomFieldType.ListClosed, "Drop-down list (closed) - accepts only one value from a defined list" },
                { CustomFieldType.ListOpen, "Drop-down list (open) - accepts one value from defined list/existing values and user text" },
                { CustomFieldType.MultiValueListClosed, "Multiselect drop-down list (closed) - accepts multiple values from defined list (drop-down form)" },
                { CustomFieldType.TagsOpen, "Tags - accepts multiple values from defined list/existing values and user text" },
                { CustomFieldType.Hyperlink, "Url - accepts valid URL" },
                { CustomFieldType.Integer, "Number - accepts integer values" },
                { CustomFieldType.Date, "Date - accepts valid date" },
                { CustomFieldType.Checkbox, "Checkbox - binary (Yes/No) value (with undefined state)" },
                { CustomFieldType.User, "User selection - accepts only one from existing users" },
                { CustomFieldType.Color, "Color - accepts one color from a predefined list" },
            };

        /// <summary>
        /// Stored codes that StringToType reverses, so each value must stay unique or the reverse
        /// lookup takes whichever matching entry is enumerated first.
        /// </summary>
        private static readonly Dictionary<CustomFieldType, string> customFieldTypeValueString =
            new Dictionary<CustomFieldType, string>
            {
                { CustomFieldType.Text, "TEXT" },
                { CustomFieldType.ListClosed, "LIST_CLOSED" },
                { CustomFieldType.ListOpen, "LIST_OPEN" },
                { CustomFieldType.MultiValueListClosed, "MULTI_VALUE_LIST_CLOSED" },
                { CustomFieldType.TagsOpen, "TAGS_OPEN" },
                { CustomFieldType.Hyperlink, "URL" },
                { CustomFieldType.Integer, "INTEGER" },
                { CustomFieldType.Date, "DATE" },
                { CustomFieldType.Checkbox, "CHECKBOX" },
                { CustomFieldType.User, "USER" },
                { CustomFieldType.Color, "COLOR" },
            };

        public static CustomFieldType StringToType(string customFieldType)
        {
            // An unmatched or null string yields the default KeyValuePair, whose Key is 0, so
            // unknown input silently becomes Text rather than throwing; for example "TAGS_CLOSED"
            // returns Text.
            return customFieldTypeValueString
                .FirstOrDefault(x => x.Value == customFieldType)
                .Key;
        }

        public static string TypeToString(CustomFieldType? type)
        {
            // Null, Format and TagsClosed have no code here and all come back as "TEXT".
            if (!type.HasValue || !customFieldTypeValueString.ContainsKey(type.Value))
            {
                return customFieldTypeValueString[CustomFieldType.Text];
            }

            return customFieldTypeValueString[type.Value];
        }

        public static string TypeToDisplayString(CustomFieldType? type)
        {
            // Same fallback as TypeToString, so unlisted kinds display as "Text".
            if (!type.HasValue || !customFieldTypeDisplayString.ContainsKey(type.Value))
            {
                return customFieldTypeDisplayString[CustomFieldType.Text];
            }

            return customFieldTypeDisplayString[type.Value];
        }

        public static bool IsOrSearchType(CustomFieldType? customFieldType)
        {
            // A null argument compares unequal under lifted nullable equality, so this and every
            // other predicate here returns false for null.
            return customFieldType == CustomFieldType.Date
                || customFieldType == CustomFieldType.User;
        }

        public static bool IsTagType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.TagsClosed
                   || customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsDefinitionType(CustomFieldType? customFieldType)
        {
            // The union of IsOpenDefinitionType and IsClosedDefinitionType, covering the list and
            // tag kinds whose values come from a defined set.
            return customFieldType == CustomFieldType.ListClosed
                || customFieldType == CustomFieldType.ListOpen
                || customFieldType == CustomFieldType.MultiValueListClosed
                || customFieldType == CustomFieldType.TagsClosed
                || customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsOpenDefinitionType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.ListOpen
                || customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsClosedDefinitionType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.ListClosed
                || customFieldType == CustomFieldType.MultiValueListClosed
                || customFieldType == CustomFieldType.TagsClosed;
        }

        public static bool IsUserType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.User;
        }

        public static bool IsDateType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.Date;
        }

        public static bool IsMultiListType(CustomFieldType? customFieldType)
        {
            // Unlike IsTagType, this also counts MultiValueListClosed, and it leaves out the
            // single-value lists.
            return customFieldType == CustomFieldType.MultiValueListClosed
                || customFieldType == CustomFieldType.TagsClosed
                || customFieldType == CustomFieldType.TagsOpen;
        }

        public static bool IsColorType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.Color;
        }

        public static bool IsIntegerType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.Integer;
        }

        public static bool IsURLType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.Hyperlink;
        }

        public static bool IsCheckboxType(CustomFieldType? customFieldType)
        {
            return customFieldType == CustomFieldType.Checkbox;
        }

        public static string GetDescription(CustomFieldType customField)
        {
            // The OrderedDictionary indexer returns null for a missing key, so Format and
            // TagsClosed give null instead of throwing.
            return customFieldTypeWithDescriptionDisplayString[customField] as string;
        }

        /// <summary>
        /// Pairs a kind with a title; GetCustomFieldsTypes fills Title with the long description
        /// text, not the short label.
        /// </summary>
        public class CustomFieldTypeModel
        {
            public CustomFieldType Value { get; set; }
            public string Title { get; set; }
            public CustomFieldTypeModel(CustomFieldType value, string title)
            {
                this.Value = value;
                this.Title = title;
            }
        }

        public static List<CustomFieldTypeModel> GetCustomFieldsTypes()
        {
            // Yields one model per description entry, 11 in all, in table order starting with
            // Text.
            return customFieldTypeWithDescriptionDisplayString
                .Cast<DictionaryEntry>()
                .Select(x => new CustomFieldTypeModel((CustomFieldType)x.Key, (string)x.Value))
                .ToList();
        }

        public static int GetIndexOfCFType(CustomFieldType customFieldType)
        {
            // Adding 1 makes the position 1-based, so Text gives 1, Hyperlink 6 and Color 11; a
            // kind missing from the table gets IndexOf -1, so the result is 0.
            return customFieldTypeWithDescriptionDisplayString.Keys
                .Cast<CustomFieldType>()
                .ToList().IndexOf(customFieldType) + 1;
        }
    }
}
