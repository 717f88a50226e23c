/*
 * Reads a unique constraint column from an Oracle-shaped row, adding descending and disabled
 * flags. For a descending column the name comes from an expression column with its outer
 * characters stripped; otherwise the plain column name is used. It does not call the base
 * Initialize.
 */
using System.Data.Common;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Constraints
{
    public class UniqueConstraintColumnSynchronizationObjectForOracle : UniqueConstraintColumnSynchronizationObject
    {
        public bool IsDescend { get; set; }
        public bool IsDisabled { get; set; }

        public UniqueConstraintColumnSynchronizationObjectForOracle()
        {
        }

        public UniqueConstraintColumnSynchronizationObjectForOracle(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            var descend = data.Field<string>("descend");
            // Only the exact string "DESC" counts; NULL or any other text means ascending.
            IsDescend = (descend != null && descend.Equals("DESC"));
            if (IsDescend)
            {
                var columnName = data.Field<string>("column_name_exp");
                // Drops the first and last character: a 6-character value keeps its middle 4; a
                // value shorter than 2 characters makes Substring throw.
                columnName = columnName.Substring(1, columnName.Length - 2);
                ColumnName = columnName;
            }
            else
            {
                ColumnName = data.Field<string>("column_name");
            }
            // Read as non-nullable int, so a NULL ordinal throws instead of becoming null as in
            // the base class.
            OrdinalPosition = data.Field<int>("column_ordinal");
            // Goes through Convert.ToBoolean, so a numeric 0 or 1 or the text "True" or "False"
            // converts.
            IsDisabled = data.Field<bool>("disabled");
        }
    }
}
