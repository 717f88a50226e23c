/*
 * Names joins for keys, covering the parent object, columns, custom fields, descriptions and
 * metadata; the trailing comma after Metadata adds no member.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class KeysJoinsEnum
    {
        public enum KeysJoins
        {
            ParentDatabaseObject,
            Columns,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionPlain,
            DescriptionPlainShort,
            Metadata,
        }
    }
}
