
/*
 * Names joins for relationships. The foreign and primary object branches mirror each other with
 * four entries each: the object, its columns, its column keys, and the object with its database.
 * Column-pair paths then grow one segment at a time, up to
 * RelationshipColumnPairsColumnsKeysColumns. The custom field, description and metadata entries
 * come last.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class RelationshipsJoinsEnum
    {
        public enum RelationshipsJoins
        {
            ForeignDatabaseObject,
            ForeignDatabaseObjectColumns,
            ForeignDatabaseObjectColumnsKeys,
            ForeignDatabaseObjectWithDatabase,
            PrimaryDatabaseObject,
            PrimaryDatabaseObjectColumns,
            PrimaryDatabaseObjectColumnsKeys,
            PrimaryDatabaseObjectWithDatabase,
            RelationshipColumnPairs,
            RelationshipColumnPairsColumns,
            RelationshipColumnPairsColumnsKeys,
            RelationshipColumnPairsColumnsKeysColumns,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionPlain,
            DescriptionPlainShort,
            Metadata
        }
    }
}
