namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class SampleData
    {
        public SampleData()
        {

        }
        /// <summary>
        /// Wraps a single column's values as one inner array, so FieldNames and Values stay
        /// index-aligned.
        /// </summary>
        public SampleData(string fieldName, object[] values)
        {
            FieldNames = new[] { fieldName };
            Values = new[] { values };
        }

        /// <summary>
        /// Name of one or more fields.
        /// </summary>
        public string[] FieldNames { get; set; }
        /// <summary>
        /// Array containing one or more values, where each of these values is array of values of respectively named fields.
        /// </summary>
        public object[][] Values { get; set; }

    }
}
