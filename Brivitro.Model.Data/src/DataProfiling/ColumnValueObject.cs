/*
 * Pairs a value's text with an optional count, both set through the constructor.
 */
namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnValueObject
    {
        public string Value { get; set; }
        public long? Count { get; set; }

        public ColumnValueObject(string value, long? count)
        {
            this.Value = value;
            this.Count = count;
        }
    }
}
