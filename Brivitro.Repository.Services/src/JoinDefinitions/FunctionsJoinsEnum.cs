/*
 * Names joins for functions; the members match ProceduresJoins entry for entry and in the same
 * order, so both use values 0 to 13, while ProceduresJoins adds ParentSubjectArea as 14.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class FunctionsJoinsEnum
    {
        public enum FunctionsJoins
        {
            Database,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionFormatted,
            DescriptionPlain,
            DescriptionPlainShort,
            Parameters,
            Dependencies,
            Script,
            SchemaChanges,
            Metadata,
            Feedback
        }
    }
}
