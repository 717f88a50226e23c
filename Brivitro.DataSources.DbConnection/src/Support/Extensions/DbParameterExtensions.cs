/*
 * Converts a DbParameter's Value to int, string or nullable DateTime, turning a null or database
 * NULL into null for the nullable results.
 */
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    public static class DbParameterExtensions
    {
        public static int GetIntValue(this DbParameter parameter)
        {
            // Convert.ToInt32 turns a null reference into 0 and throws InvalidCastException on
            // DBNull.
            return Convert.ToInt32(parameter.Value);
        }

        public static string GetStringValue(this DbParameter parameter)
        {
            // A null reference or DBNull (a database NULL) yields null; any other value goes
            // through Convert.ToString.
            return parameter.Value != null && !(parameter.Value is DBNull)
                ? Convert.ToString(parameter.Value)
                : null;
        }

        public static DateTime? GetNullableDateTimeValue(this DbParameter parameter)
        {
            // Uses the same null and DBNull test as GetStringValue; a string value is parsed by
            // Convert.ToDateTime under the current culture.
            return parameter.Value != null && !(parameter.Value is DBNull)
                ? (DateTime?)Convert.ToDateTime(parameter.Value)
                : null;
        }
    }
}
