/*
 * Builds a synchronization relation from a Databricks relation object instead of a reader row,
 * mapping catalog names onto the database name fields.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Databricks;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForDatabricks : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForDatabricks(DatabricksRelation relation, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(relation);
        }

        /// <summary>
        /// This method is private and takes a different type, so it overloads the reader Initialize
        /// rather than replacing it. Schemas are copied as given with no empty-string step, the
        /// ordinal is set to 0, and description and rules become empty strings before the base
        /// parameterless Initialize runs.
        /// </summary>
        private void Initialize(DatabricksRelation relation)
        {
            Name = relation.Name;

            FkTableDatabaseName = relation.FkTableCatalogName;
            FkTableSchema = relation.FkTableSchema;
            FkTableName = relation.FkTableName;
            FkColumn = relation.FkColumn;

            RefTableDatabaseName = relation.RefTableCatalogName;
            RefTableSchema = relation.RefTableSchema;
            RefTableName = relation.RefTableName;
            RefColumn = relation.RefColumn;

            OrdinalPosition = 0;
            Description = string.Empty;
            UpdateRule = string.Empty;
            DeleteRule = string.Empty;

            base.Initialize();
        }
    }
}
