/*
 * A synchronization column that also records its table's type, read from the table_type field
 * before ColumnSynchronizationObject reads the rest of the row.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnWithTableTypeSynchronizationObject : ColumnSynchronizationObject
    {
        public ColumnWithTableTypeSynchronizationObject()
        {
        }

        /// <summary>
        /// The implicit base constructor runs first and calls Initialize(). Then the custom-field
        /// list is set, and only after that is the reader read.
        /// </summary>
        public ColumnWithTableTypeSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            TableType = data.Field<string>("table_type");
            base.Initialize(data);
        }
    }
}
