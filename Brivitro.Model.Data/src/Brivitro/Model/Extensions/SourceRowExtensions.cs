/*
 * Reads a named column from a Cassandra or BigQuery result row and converts it to T through the
 * shared Convert. Field reports a missing column as an IndexOutOfRangeException naming it, while
 * FieldOrDefault returns default(T) for a missing column instead.
 */
using System;
using System.Globalization;
using Cassandra;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.Model.Extensions
{
    /// <summary>
    /// Field&lt;T&gt; and FieldOrDefault&lt;T&gt; for the result rows of the Cassandra and BigQuery drivers,
    /// with the conversions of the DbDataReader version (Brivitro.Helpers.Extensions.DbDataReaderExtensions).
    /// </summary>
    public static class SourceRowExtensions
    {
        public static T Field<T>(this Row row, string columnName)
        {
            object value;
            try
            {
                value = row[columnName];
            }
            catch (ArgumentException e)
            {
                // The driver's exception is kept as the inner exception.
                throw new IndexOutOfRangeException(@"Column """ + columnName + @""" not exist.", e);
            }
            return Convert<T>(value, columnName);
        }

        /// <summary>
        /// Only the indexer's exception turns into default: a NULL read as a non-nullable value
        /// type still throws, and conversion failures still surface.
        /// </summary>
        public static T FieldOrDefault<T>(this Row row, string columnName)
        {
            try
            {
                return Convert<T>(row[columnName], columnName);
            }
            catch (ArgumentException)
            {
                return default;
            }
        }

        public static T Field<T>(this BigQueryRow row, string columnName)
        {
            object value;
            try
            {
                value = row[columnName];
            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                throw new IndexOutOfRangeException(@"Column """ + columnName + @""" not exist.", e);
            }
            return Convert<T>(value, columnName);
        }

        public static T FieldOrDefault<T>(this BigQueryRow row, string columnName)
        {
            try
            {
                return Convert<T>(row[columnName], columnName);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                return default;
            }
        }

        private static T Convert<T>(object value, string columnName)
        {
            // Null and DBNull both count as NULL; e.g. NULL read as int throws
            // InvalidCastException, while NULL read as int? or string gives null.
            bool isNull = value == null || System.Convert.IsDBNull(value);
            // For int? the target is int; ChangeType returns a boxed int, which the final cast
            // unboxes into int?.
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (isNull)
            {
                if (typeof(T).IsValueType && Nullable.GetUnderlyingType(typeof(T)) == null)
                    throw new InvalidCastException(string.Format("Unable to convert NULL from column \"{0}\" to {1}.", columnName, typeof(T)));
                return default;
            }
            if (value is T typed)
                return typed;
            try
            {
                // The invariant culture turns a double 1.5 into "1.5" whatever the current culture
                // is.
                if (target == typeof(string))
                    return (T)(object)System.Convert.ToString(value, CultureInfo.InvariantCulture);
                return (T)System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Unable to convert value from column \"{0}\" as type {1}.", columnName, typeof(T)), e);
            }
        }
    }
}
