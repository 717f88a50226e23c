/*
 * Builds a synchronization relation from an SSAS relation object, copying each side's database,
 * table, schema and column along with its name.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.SSAS;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForSSAS : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForSSAS(SsasRelation data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// The ordinal is fixed at 1 and description and rules are left unset before the base
        /// parameterless Initialize runs. Schemas keep whatever value the SSAS object holds, null
        /// included.
        /// </summary>
        public void Initialize(SsasRelation data)
        {
            FkTableDatabaseName = data.FkTableDatabaseName;
            FkTableName = data.FkTableName;
            FkColumn = data.FkColumn;
            FkTableSchema = data.FkTableSchema;

            RefTableDatabaseName = data.RefTableDatabaseName;
            RefTableName = data.RefTableName;
            RefColumn = data.RefColumn;
            RefTableSchema = data.RefTableSchema;

            Name = data.Name;
            FkColumn = data.FkColumn;
            RefColumn = data.RefColumn;
            OrdinalPosition = 1;

            base.Initialize();
        }
    }
}
