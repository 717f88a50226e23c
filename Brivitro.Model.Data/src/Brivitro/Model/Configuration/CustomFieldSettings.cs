/*
 * Sets the number of custom field slots at 100; CustomFieldsDataBase sizes its Fields array from
 * this value.
 */
namespace Brivitro.Model.Configuration
{
    public class CustomFieldSettings
    {
        public const int CUSTOM_FIELDS_COUNT = 100;
    }
}
