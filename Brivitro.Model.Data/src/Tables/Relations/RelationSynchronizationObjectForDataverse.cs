/*
 * Builds a synchronization relation from Dataverse relationship metadata, held in a wrapper that
 * carries either a one-to-many or a many-to-many relationship plus the database name. Initialize
 * picks the relationship by the wrapper flag and copies entity and attribute names into the table
 * and column fields. It then fills the shared database name, empty schemas and the ordinal.
 */
using Brivitro.Model.Data.CustomFields;
using Microsoft.Xrm.Sdk.Metadata;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForDataverse : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForDataverse(DataverseRelationWrapper data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public void Initialize(DataverseRelationWrapper data)
        {
            // Only the metadata chosen by IsManyToMany is read, so that one must be set. For
            // many-to-many, Entity1 is taken as the foreign key side and Entity2 as the referenced
            // side.
            if (data.IsManyToMany)
            {
                FkTableName = data.ManyToManyRelation.Entity1LogicalName;
                FkColumn = data.ManyToManyRelation.Entity1IntersectAttribute;
                RefTableName = data.ManyToManyRelation.Entity2LogicalName;
                RefColumn = data.ManyToManyRelation.Entity2IntersectAttribute;
                Name = data.ManyToManyRelation.SchemaName;
            }
            else
            {
                FkTableName = data.OneToManyRelation.ReferencingEntity;
                FkColumn = data.OneToManyRelation.ReferencingAttribute;
                RefTableName = data.OneToManyRelation.ReferencedEntity;
                RefColumn = data.OneToManyRelation.ReferencedAttribute;
                Name = data.OneToManyRelation.SchemaName;
            }

            // Both sides get the same database name, since one wrapper covers both entities.
            RefTableDatabaseName = data.Database;
            FkTableDatabaseName = data.Database;
            FkTableSchema = string.Empty;
            RefTableSchema = string.Empty;
            OrdinalPosition = 1;

            base.Initialize();
        }
    }

    public class DataverseRelationWrapper
    {
        public OneToManyRelationshipMetadata OneToManyRelation { get; set; }
        public ManyToManyRelationshipMetadata ManyToManyRelation { get; set; }
        public bool IsManyToMany { get; set; }
        public string Database { get; set; }
    }
}
