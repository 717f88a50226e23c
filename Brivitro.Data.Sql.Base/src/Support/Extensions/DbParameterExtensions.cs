using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbParameterExtensions
    {
        public static int GetIntValue(this DbParameter parameter)
        {
            // DBNull throws an InvalidCastException, while a null Value gives 0.
            return Convert.ToInt32(parameter.Value);

        }

        public static string GetStringValue(this DbParameter parameter)
        {
            // DBNull is not checked, so it becomes an empty string, not null.
            if (parameter.Value == null)
                return null;
            return Convert.ToString(parameter.Value);
        }

        public static DateTime? GetNullableDateTimeValue(this DbParameter parameter)
        {
            if (parameter.Value == null || parameter.Value == DBNull.Value)
                return null;
            return Convert.ToDateTime(parameter.Value);
        }
    }
}
