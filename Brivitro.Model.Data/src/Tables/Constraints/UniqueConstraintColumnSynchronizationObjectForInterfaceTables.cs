/*
 * Extends the unique constraint column with a column path read from the same data reader row. The
 * base fields are read first, then column_path; only the reader-based constructor is provided.
 */
using System.Data.Common;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Constraints
{
    public class UniqueConstraintColumnSynchronizationObjectForInterfaceTables: UniqueConstraintColumnSynchronizationObject
    {
        public string ColumnPath { get; set; }

        public UniqueConstraintColumnSynchronizationObjectForInterfaceTables()
        {
        }

        public UniqueConstraintColumnSynchronizationObjectForInterfaceTables(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            // A NULL path becomes null, since string accepts it.
            ColumnPath = data.Field<string>("column_path");
        }
    }
}
