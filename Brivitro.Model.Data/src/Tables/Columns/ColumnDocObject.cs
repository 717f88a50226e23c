using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Columns
{
    /// <summary>
    /// A column as a documentation shows it.
    /// </summary>
    public class ColumnDocObject : ColumnObject
    {
        public ColumnDocObject() { }

        public ColumnDocObject(DbDataReader data)
        {
            Initialize(data);
        }
    }
}
