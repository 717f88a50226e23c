/*
 * Pairs a custom field name with the words to search for in it; the one-argument constructor
 * leaves SearchWords null until it is set.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class CustomFieldSearchItem
    {
        public string CustomField { get; set; }
        public string[] SearchWords { get; set; }

        public CustomFieldSearchItem(string customField)
        {
            this.CustomField = customField;
        }
        public CustomFieldSearchItem(string customField, string[] searchWords): this(customField)
        {
            SearchWords = searchWords;
        }
    }
}
