using System;
using System.Data.Common;

namespace Brivitro.Helpers.Extensions
{
    /// <summary>
    /// Column checks beside DbDataReaderExtensions.HasColumn, for readers whose column names differ only in case.
    /// </summary>
    public static class DbDataReaderColumnExtensions
    {
        /// <summary>
        /// The name comparison is ordinal, so "ID" does not match "id".
        /// </summary>
        public static bool HasColumnCaseSensitive(this DbDataReader dbDataReader, string columnName)
        {
            for (int i = 0; i < dbDataReader.FieldCount; i++)
                if (string.Equals(dbDataReader.GetName(i), columnName, StringComparison.Ordinal))
                    return true;
            return false;
        }
    }
}
