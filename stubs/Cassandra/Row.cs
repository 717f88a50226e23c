// Stands in for Cassandra.Row of the DataStax C# driver for Apache Cassandra (not served here):
// one result row, read by column name through the indexer or GetValue<T>.
using System;
using System.Collections.Generic;

namespace Cassandra
{
    public class Row
    {
        private readonly Dictionary<string, object> values;

        /// <summary>
        /// A row of the given column values (column name -> value; null for a null column).
        /// </summary>
        public Row(IDictionary<string, object> values)
        {
            this.values = new Dictionary<string, object>(values, StringComparer.Ordinal);
        }

        /// <summary>
        /// The value of the named column; an unknown column throws ArgumentException.
        /// </summary>
        public object this[string name]
        {
            get
            {
                if (!values.TryGetValue(name, out object value))
                    throw new ArgumentException("Column " + name + " not found");
                return value;
            }
        }

        /// <summary>
        /// The value of the named column as T; null gives default(T).
        /// </summary>
        public T GetValue<T>(string name)
        {
            object value = this[name];
            if (value == null)
                return default;
            if (value is T typed)
                return typed;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, target);
        }
    }
}
