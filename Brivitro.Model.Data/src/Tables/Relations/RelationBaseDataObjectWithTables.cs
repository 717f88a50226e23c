/*
 * Works like the extended variant but with the plain table record: both key sides are created
 * fresh on each Initialize and filled from prefixed columns of one row before the shared relation
 * fields are read.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Relations
{
    public abstract class RelationBaseDataObjectWithTables : RelationBaseDataObject
    {
        public RelationTableObject PkTableObject { get; set; }
        public RelationTableObject FkTableObject { get; set; }

        public override void Initialize(DbDataReader data)
        {
            PkTableObject = new RelationTableObject();
            FkTableObject = new RelationTableObject();

            // With prefix "pk" this side reads pk_table_id, pk_table_name and the other pk_
            // columns.
            PkTableObject.Initialize("pk", data);
            FkTableObject.Initialize("fk", data);

            base.Initialize(data);
        }
    }
}
