/*
 * Holds a suggested description, its count, and its column and table names.
 */
namespace ValbeRio.Tools
{
    public class SuggestedDescriptionContainer
    {
        public string Description { get; set; }
        public int Count { get; set; }
        public string ColumnName { get; set; }
        public string CommonTableName { get; set; }


    }
}
