/*
 * Names joins for custom fields; the last two extend CustomFieldDefinition by one segment.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class CustomFieldsJoinsEnum
    {
        public enum CustomFieldsJoins
        {
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues
        }
    }
}
