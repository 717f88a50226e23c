/*
 * Reads output parameter values after execution, treating null and DBNull as null for strings and
 * dates.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbParameterExtensions
    {
        public static int GetIntValue(this DbParameter parameter)
        {
            // Convert.ToInt32 gives 0 for a null Value but throws InvalidCastException for DBNull.
            return Convert.ToInt32(parameter.Value);

        }

        public static string GetStringValue(this DbParameter parameter)
        {
            // DBNull (a database NULL) gives null like a null Value, not an empty string.
            if (parameter.Value == null || parameter.Value == DBNull.Value)
                return null;
            return Convert.ToString(parameter.Value);
        }

        public static DateTime? GetNullableDateTimeValue(this DbParameter parameter)
        {
            if (parameter.Value == null || parameter.Value == DBNull.Value)
                return null;
            // Non-date values go through Convert.ToDateTime, so a string is parsed with the
            // current culture.
            return Convert.ToDateTime(parameter.Value);
        }
    }
}
