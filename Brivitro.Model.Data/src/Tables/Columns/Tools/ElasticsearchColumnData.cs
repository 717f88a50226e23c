/*
 * Holds one column's name, table, types, position, path and nesting level. The constructor takes
 * all of these and starts the column as not computed with an empty formula, leaving Computed and
 * ComputedFormula for callers to change.
 */
namespace Brivitro.Model.Data.Tables.Columns.Tools
{
    public class ElasticsearchColumnData
    {
        public string Name { get; set; }
        public string Table { get; set; }
        public string Type { get; set; }
        public string ColumnType { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public int Position { get; set; }
        public bool Computed { get; set; }
        public string ComputedFormula { get; set; }

        public ElasticsearchColumnData(string name, string table, string type, string columnType, int position,
            string path, int level)
        {
            Name = name;
            Table = table;
            Type = type;
            ColumnType = columnType;
            Position = position;
            Path = path;
            Level = level;
            Computed = false;
            ComputedFormula = string.Empty;
        }
    }
}
