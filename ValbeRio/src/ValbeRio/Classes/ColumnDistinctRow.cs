/*
 * Copies the name, tables_count and database_id columns of a DataRowView into properties.
 */
namespace ValbeRio.Classes
{
    public class ColumnDistinctRow
    {
        /// <summary>
        /// Only DatabaseId can be reassigned after construction; its setter is public.
        /// </summary>
        public int? DatabaseId { get; set; }
        public string Name { get; private set; }
        public int? TablesCount { get; private set; }

        public ColumnDistinctRow(System.Data.DataRowView row)
        {
            Name = PrepareValue.ToString(row["name"]);
            TablesCount = PrepareValue.ToInt(row["tables_count"]);
            DatabaseId = PrepareValue.ToInt(row["database_id"]);
        }
    }
}
