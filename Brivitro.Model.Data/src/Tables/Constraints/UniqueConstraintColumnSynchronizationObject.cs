/*
 * Describes one column of a unique constraint, its name and ordinal position, loadable either from
 * an ADO.NET data reader row or from a Cassandra row. Both Initialize overloads read the same two
 * columns and are virtual so source-specific subclasses can add or replace fields.
 */
using Brivitro.Model.Extensions;
using Cassandra;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Constraints
{
    public class UniqueConstraintColumnSynchronizationObject : IInitializable
    {
        public string ColumnName { get; set; }
        public int? OrdinalPosition { get; set; }

        public UniqueConstraintColumnSynchronizationObject()
        {
        }

        public UniqueConstraintColumnSynchronizationObject(DbDataReader data)
        {
            Initialize(data);
        }

        public UniqueConstraintColumnSynchronizationObject(Row data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Subclasses override this to read extra columns; they decide whether to call this
        /// version.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            ColumnName = data.Field<string>("column_name");
            // A NULL ordinal leaves OrdinalPosition null.
            OrdinalPosition = data.Field<int?>("column_ordinal");
        }

        public virtual void Initialize(Row data)
        {
            ColumnName = data.Field<string>("column_name");
            OrdinalPosition = data.Field<int?>("column_ordinal");
        }
    }
}
