/*
 * Reads one column of a data reader by name and converts it to the requested type, mapping
 * database NULL to the default value where the type allows it. Conversion is chosen by comparing T
 * against a fixed set of types (int, string, DateTime, bool, float, double and long, with their
 * nullable forms). Every failure is rethrown with the column name and target type attached, so the
 * original error is the inner exception. FieldOrDefault first checks the reader's column names
 * with HasColumn and reads only columns that exist.
 */
using System;
using System.Data.Common;
using System.Globalization;

namespace Brivitro.Helpers.Extensions
{
    public static class DbDataReaderExtensions
    {
        public static T Field<T>(this DbDataReader dbDataReader, string columnName)
        {
            try
            {
                var value = dbDataReader[columnName];
                var isNull = value == null || Convert.IsDBNull(value);
                // NULL can only become null for reference types and Nullable<T>; for a plain value
                // type such as int, a NULL raises an error instead of a silent zero.
                if (isNull && Nullable.GetUnderlyingType(typeof(T)) == null && typeof(T).IsValueType)
                {
                    throw new InvalidCastException(string.Format("Unable to convert NULL to {0}.", typeof(T)));
                }

                if (!isNull)
                {
                    // Each branch accepts both T and T?, so Field<int?> and Field<int> share one
                    // conversion and differ only in the NULL check above.
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(int?))
                    {
                        return (T)(object)Convert.ToInt32(value);
                    }

                    if (typeof(T) == typeof(string))
                    {
                        return (T)(object)Convert.ToString(value);
                    }

                    if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(DateTime?))
                    {
                        return (T)(object)Convert.ToDateTime(value);
                    }

                    if (typeof(T) == typeof(bool) || typeof(T) == typeof(bool?))
                    {
                        return (T)(object)Convert.ToBoolean(value);
                    }

                    if (typeof(T) == typeof(float) || typeof(T) == typeof(float?))
                    {
                        // Float is converted with the invariant culture, so text "1.5" reads as
                        // 1.5 whatever the machine culture is.
                        return (T)(object)Convert.ToSingle(value, CultureInfo.InvariantCulture.NumberFormat);
                    }

                    if (typeof(T) == typeof(double) || typeof(T) == typeof(double?))
                    {
                        // Double and long parse the value's text with the current culture, unlike
                        // float above, so a decimal separator in text form depends on the machine
                        // culture.
                        return (T)(object)Convert.ToDouble(value.ToString());
                    }

                    if (typeof(T) == typeof(long) || typeof(T) == typeof(long?))
                    {
                        return (T)(object)Convert.ToInt64(value.ToString());
                    }

                    // Any other T, such as decimal or Guid, fails here even when the column holds
                    // a value.
                    throw new NotImplementedException(string.Format("Conversion to {0} is not implemented.", typeof(T)));
                }
                // Reached only for NULL into string or a nullable type, so the result is null.
                return default;
            }
            catch (IndexOutOfRangeException e)
            {
                // Covers readers that signal a missing column with IndexOutOfRangeException; the
                // exception type is kept and the column name is added.
                throw new IndexOutOfRangeException(@"Column """ + columnName + @""" not exist.", e);
            }
            catch (Exception e)
            {
                // This also catches the InvalidCastException and NotImplementedException thrown
                // above, so callers receive a general Exception wrapping them.
                throw new Exception(string.Format("Unable to convert value from column \"{0}\" as type {1}.", columnName, typeof(T)), e);
            }
        }

        /// <summary>
        /// A missing column gives default(T), for example 0 for int or null for string, while a
        /// present column still goes through Field's NULL and conversion rules.
        /// </summary>
        public static T FieldOrDefault<T>(this DbDataReader dbDataReader, string columnName)
        {
            if (HasColumn(dbDataReader, columnName))
            {
                return Field<T>(dbDataReader, columnName);
            }

            return default;
        }


        /// <summary>
        /// Compares names ignoring case, so "ID" matches a column named "id".
        /// </summary>
        public static bool HasColumn(this DbDataReader dbDataReader, string columnName)
        {
            for (int i = 0; i < dbDataReader.FieldCount; i++)
                if (dbDataReader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            return false;
        }
    }
}
