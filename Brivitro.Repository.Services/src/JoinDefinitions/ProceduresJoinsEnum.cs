
/*
 * Names joins for procedures. The first fourteen members match FunctionsJoins in order, so shared
 * names carry equal values. ParentSubjectArea, valued 14, exists only here, so appending members
 * to either enum would break that match.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class ProceduresJoinsEnum
    {
        public enum ProceduresJoins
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
            Feedback,
            ParentSubjectArea,
        }
    }
}
