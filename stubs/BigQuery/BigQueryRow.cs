// Stands in for Google.Cloud.BigQuery.V2.BigQueryRow (not served here): one query result row,
// read by column name through the indexer.
using System;
using System.Collections.Generic;

namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryRow
    {
        private readonly Dictionary<string, object> values;

        /// <summary>
        /// A row of the given field values (field name -> value; null for a null field).
        /// </summary>
        public BigQueryRow(IDictionary<string, object> values)
        {
            this.values = new Dictionary<string, object>(values, StringComparer.Ordinal);
        }

        /// <summary>
        /// The value of the named field; an unknown field throws KeyNotFoundException.
        /// </summary>
        public object this[string name]
        {
            get
            {
                if (!values.TryGetValue(name, out object value))
                    throw new KeyNotFoundException("Field " + name + " not found");
                return value;
            }
        }
    }
}
