namespace Brivitro.Model.Data.Tables.Constraints
{
    /// <summary>
    /// One column of a unique key (primary key "P" or unique "U") as a source driver reports it.
    /// </summary>
    public class UniqueConstraintBaseObject
    {
        public string Name { get; set; }
        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }
        public int? OrdinalPosition { get; set; }
    }
}
