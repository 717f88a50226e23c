/*
 * Links a column, one of its values and the number of rows holding that value. It can be built
 * from ids and a count, or loaded from a reader row.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class LookupValueCountObject : IInitializable
    {
        /// <summary>
        /// Only Initialize sets this id; the three-argument constructor leaves it at 0.
        /// </summary>
        public int CountId { get; set; }
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public long RowCount { get; set; }
        public LookupValueCountObject()
        {
        }

        public LookupValueCountObject(int columnId, int valueId, long rowCount)
        {
            this.ColumnId = columnId;
            this.ValueId = valueId;
            this.RowCount = rowCount;
        }

        public LookupValueCountObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            CountId = data.Field<int>("count_id");
            ColumnId = data.Field<int>("column_id");
            ValueId = data.Field<int>("value_id");
            // Read as a non-nullable long, unlike the nullable row counts in the other profiling
            // types.
            RowCount = data.Field<long>("row_count");
        }
    }
}
