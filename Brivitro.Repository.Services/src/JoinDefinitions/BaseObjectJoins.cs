/*
 * Lists the named joins that apply to database objects in general, as one enum nested in a static
 * class, so callers write BaseObjectJoins.ObjectsJoins.Database. Longer names chain shorter ones:
 * CustomFieldDefinitionCustomFieldClass joins CustomFieldDefinition and CustomFieldClass, and
 * ErdLinksRelationshipsRelationshipColumnPairsColumns extends ErdLinks step by step. Each member
 * therefore names one whole path. The enum has no Flags attribute and its values run 0, 1, 2 and
 * so on, so members are not bits to be combined.
 */
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class BaseObjectJoins
    {
        /// <summary>
        /// Members take implicit values in declaration order, from Database at 0 to LinkedLookups
        /// at 77. Inserting or reordering a member shifts every later value, so adding new names at
        /// the end keeps existing numbers stable wherever they are stored or compared as integers.
        /// </summary>
        public enum ObjectsJoins
        {
            Database,
            CustomField,
            CustomFields,
            CustomFieldClass,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DefinitionValues,
            Description,
            DescriptionPlain,
            DescriptionPlainShort,
            DescriptionFormatted,
            Metadata,
            Script,
            Glossary,
            GlossaryEntries,
            EntryType,
            ParentEntry,
            LinkedDataAssets,
            /// <summary>
            /// ParentDatabaseObject is 19 here but 0 in ColumnsJoins, so moving a value between
            /// these enums must go by name; an integer cast would pick a different member.
            /// </summary>
            ParentDatabaseObject,
            ParentDatabaseObjectDescriptionFormatted,
            ParentDatabaseObjectDescriptionPlain,
            ParentDatabaseObjectDescriptionPlainShort,
            ParentDatabaseObjectWithDatabase,
            ParentDatabaseObjectWithDatabaseDescriptionFormatted,
            ParentDatabaseObjectWithDatabaseDescriptionPlain,
            ParentDatabaseObjectWithDatabaseDescriptionPlainShort,
            ForeignDatabaseObject,
            ForeignDatabaseObjectColumns,
            ForeignDatabaseObjectColumnsKeys,
            ForeignDatabaseObjectWithDatabase,
            PrimaryDatabaseObject,
            PrimaryDatabaseObjectColumns,
            PrimaryDatabaseObjectColumnsKeys,
            PrimaryDatabaseObjectWithDatabase,
            Relationships,
            RelationshipsRelationshipColumnPairs,
            RelationshipColumnPairs,
            RelationshipColumnPairsColumns,
            RelationshipColumnPairsColumnsKeys,
            RelationshipColumnPairsColumnsKeysColumns,
            RelationshipsReferenced,
            RelationshipsReferencedForeignDatabaseObject,
            RelationshipsReferencedForeignDatabaseObjectWithDatabase,
            RelationshipsReferencedPrimaryDatabaseObjectWithDatabase,
            RelationshipsReferencedRelationshipColumnPairs,
            RelationshipsReferencedRelationshipColumnPairsColumns,
            RelationshipsReferencing,
            RelationshipsReferencingPrimaryDatabaseObject,
            RelationshipsReferencingPrimaryDatabaseObjectWithDatabase,
            RelationshipsReferencingRelationshipColumnPairs,
            RelationshipsReferencingRelationshipColumnPairsColumns,
            Keys,
            KeysParentDatabaseObject,
            ParentColumn,
            HasColumns,
            Columns,
            ColumnsKeys,
            HasTables,
            HasViews,
            HasProcedures,
            HasFunctions,
            HasStructures,
            ErdNodes,
            ErdNodesDatabaseObject,
            ErdNodesDatabaseObjectDatabase,
            ErdNodesColumns,
            ErdNodesColumnsKeys,
            ErdNodesColumnsRelationshipsReferenced,
            ErdNodesColumnsRelationshipsReferencing,
            ErdLinks,
            ErdLinksRelationships,
            ErdLinksRelationshipsRelationshipColumnPairs,
            ErdLinksRelationshipsRelationshipColumnPairsColumns,
            Feedback,
            KeysDescriptionPlain,
            TableStats,
            LinkedLookups
        }
    }
}
