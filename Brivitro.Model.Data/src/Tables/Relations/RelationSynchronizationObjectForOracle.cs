/*
 * Reads a relation row for Oracle, adding per-side flags for databases with multiple schemas.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForOracle : RelationSynchronizationObject
    {
        public bool FkDatabaseMultipleSchema { get; set; }
        public bool RefDatabaseMultipleSchema { get; set; }
        public RelationSynchronizationObjectForOracle(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            // Unlike the other reader subclasses, the base step runs first and the two flags are
            // read afterwards, as plain bool rather than bool?.
            base.Initialize(data);
            FkDatabaseMultipleSchema = data.Field<bool>("FK_DATABASE_MULTIPLE_SCHEMAS");
            RefDatabaseMultipleSchema = data.Field<bool>("REF_DATABASE_MULTIPLE_SCHEMAS"); 
        }

    }
}
