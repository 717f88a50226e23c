
/*
 * Declares the join names used for columns, nested in a static class so callers write
 * ColumnsJoinsEnum.ColumnsJoins. Many members share names with BaseObjectJoins.ObjectsJoins, but
 * the two are separate types with different underlying numbers. Some members, such as
 * GlossaryEntriesEntryType, KeysColumns and SuggestedKeys, appear only here.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class ColumnsJoinsEnum
    {
        public enum ColumnsJoins
        {
            /// <summary>
            /// ParentDatabaseObject takes value 0 and later members follow in declaration order, so
            /// new names belong at the end to keep existing numbers unchanged.
            /// </summary>
            ParentDatabaseObject,
            ParentDatabaseObjectDescriptionFormatted,
            ParentDatabaseObjectDescriptionPlain,
            ParentDatabaseObjectDescriptionPlainShort,
            ParentDatabaseObjectWithDatabase,
            ParentDatabaseObjectWithDatabaseDescriptionFormatted,
            ParentDatabaseObjectWithDatabaseDescriptionPlain,
            ParentDatabaseObjectWithDatabaseDescriptionPlainShort,
            ParentColumn,
            GlossaryEntries,
            GlossaryEntriesEntryType,
            RelationshipsReferenced,
            RelationshipsReferencedForeignDatabaseObject,
            RelationshipsReferencedForeignDatabaseObjectWithDatabase,
            RelationshipsReferencedPrimaryDatabaseObjectWithDatabase,
            RelationshipsReferencedRelationshipColumnPairs,
            RelationshipsReferencedRelationshipColumnPairsColumns,
            RelationshipsReferencedRelationshipColumnPairsColumnsKeys,
            RelationshipsReferencedDescriptionPlain,
            RelationshipsReferencedDescriptionPlainShort,
            RelationshipsReferencing,
            RelationshipsReferencingPrimaryDatabaseObject,
            RelationshipsReferencingPrimaryDatabaseObjectWithDatabase,
            RelationshipsReferencingRelationshipColumnPairs,
            RelationshipsReferencingRelationshipColumnPairsColumns,
            RelationshipsReferencingRelationshipColumnPairsColumnsKeys,
            RelationshipsReferencingDescriptionPlain,
            RelationshipsReferencingDescriptionPlainShort,
            Keys,
            KeysColumns,
            KeysParentDatabaseObject,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            DescriptionPlain,
            DescriptionPlainShort,
            Metadata,
            HasColumns,
            Columns,
            KeysDescriptionPlain,
            SuggestedKeys,
            LinkedLookups
        }
    }
}
