/*
 * Builds a synchronization relation from a Neo4j relation, with one database name shared by both
 * sides.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Neo4j;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForNeo4j : RelationSynchronizationObject
    {
        /// <summary>
        /// The database names are set before Initialize because that method takes them from no
        /// other source and leaves them untouched.
        /// </summary>
        public RelationSynchronizationObjectForNeo4j(Neo4jRelation data, string dbname, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            FkTableDatabaseName = dbname;
            RefTableDatabaseName = dbname;
            Initialize(data);
        }

        public void Initialize(Neo4jRelation data)
        {
            // PkTable and PkTableSchema fill the Ref fields.
            RefTableName = data.PkTable;
            FkTableName = data.FkTable;
            Name = data.Name;
            FkTableSchema = data.FkTableSchema;
            RefTableSchema = data.PkTableSchema;
            FkColumn = data.FkTable;
            RefColumn = data.PkTable;

            OrdinalPosition = 1;

            base.Initialize();
        }
    }
}
