/*
 * Maps a SqlClient SortOrder to the SQL keywords "asc" or "desc" for building ORDER BY text.
 */
using Microsoft.Data.SqlClient;
using System;

namespace Brivitro.Shared.Tools.Extensions
{
    public static class SortOrderExtensions
    {
        public static string ToRawSql(this SortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                {
                    return "asc";
                }
                case SortOrder.Descending:
                {
                    return "desc";
                }
                default:
                    // Any other value, including Unspecified, throws rather than producing a
                    // default direction.
                    throw new ArgumentOutOfRangeException(nameof(sortOrder), sortOrder, null);
            }
        }
    }
}
