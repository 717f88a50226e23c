/*
 * Reads a relation row that also carries column paths for both sides, on top of the common
 * upper-case columns.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForInterfaceTables : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForInterfaceTables(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// Overrides the reader step: the two path columns are read first, then the base reads the
        /// remaining columns and the custom fields.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            ColumnFkPath = data.Field<string>("FK_COLUMN_PATH");
            ColumnPkPath = data.Field<string>("REF_COLUMN_PATH");

            base.Initialize(data);
        }
    }
}
