/*
 * Names two joins for custom field definitions, valued 0 and 1.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class CustomFieldDefinitionJoinsEnum
    {
        public enum CustomFieldDefinitionJoins
        {
            CustomFieldClass,
            DefinitionValues
        }
    }
}
