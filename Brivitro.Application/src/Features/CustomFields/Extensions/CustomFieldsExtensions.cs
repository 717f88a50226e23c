/*
 * Turns custom field names and stored values into indexes and value arrays. GetCustomFieldIndex
 * removes a fixed five-character prefix and parses the rest as a one-based number. The definition
 * overload converts the stored type string to a CustomFieldType and passes it on to the type-based
 * overload.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Extensions
{
    public static class CustomFieldsExtensions
    {
        private static readonly int prefixLength = 5;

        public static int GetCustomFieldIndex(this string fieldName)
        {
            // For example, "abcde3" becomes "3" and returns 2. A name shorter than five characters
            // makes Remove throw before parsing.
            if (int.TryParse(fieldName.Remove(0, prefixLength), out int result))
            {
                return result - 1;
            }

            throw new ArgumentException($"The field name \"{fieldName}\" is invalid. Unable to parse field index.");
        }

        public static string[] GetCustomFieldValue(this string value, Brivitro.Repository.EntityFrameworkModel.Models.CustomFields definition)
        {
            var type = CustomFieldTypeEnum.StringToType(definition.Type);
            return GetCustomFieldValue(value, type);
        }

        public static string[] GetCustomFieldValue(string value, CustomFieldTypeEnum.CustomFieldType customFieldType)
        {
            if (value == null)
            {
                return [];
            }

            if (!CustomFieldTypeEnum.IsDefinitionType(customFieldType) || string.IsNullOrEmpty(value))
            {
                return [value];
            }

            // Definition types split on commas, trim and drop blanks, so "a, ,b" gives ["a","b"].
            return value?.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)?.Select(x => x.Trim())?.Where(x => !string.IsNullOrEmpty(x))?.ToArray() ?? [value];
        }
    }
}
