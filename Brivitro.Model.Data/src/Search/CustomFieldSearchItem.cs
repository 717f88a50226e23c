/*
 * Pairs a custom field name and its optional type with the words to search for in that field. The
 * type can only be set by the constructor.
 */
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;

namespace Brivitro.Model.Data.Search
{
    public class CustomFieldSearchItem
    {
        public string CustomField { get; set; }
        public CustomFieldType? CustomFieldType { get; private set; }
        /// <summary>
        /// Recomputed on each read by the shared enum helper, which is passed the type even when it
        /// is null.
        /// </summary>
        public bool IsUserType => Brivitro.Shared.Enums.CustomFieldTypeEnum.IsUserType(CustomFieldType);
        public string[] SearchWords { get; set; }

        public CustomFieldSearchItem(string customField, CustomFieldType? type)
        {
            CustomField = customField;
            CustomFieldType = type;
        }

        public CustomFieldSearchItem(string customField, CustomFieldType? type, string[] searchWords) : this(customField, type)
        {
            SearchWords = searchWords;
        }
    }
}
