
/*
 * Names joins for tables, valued from Database at 0 to TableStats at 18. It uses the name
 * Relations where other enums here use Relationships, and it includes Triggers, which appears in
 * no other enum.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class TablesJoinsEnum
    {
        public enum TablesJoins
        {
            Database,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionFormatted,
            DescriptionPlain,
            DescriptionPlainShort,
            Columns,
            ColumnsKeys,
            Relations,
            Keys,
            Triggers,
            Dependencies,
            GlossaryEntries,
            GlossaryEntriesEntryType,
            SchemaChanges,
            Metadata,
            TableStats
        }
    }
}
