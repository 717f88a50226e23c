/*
 * Defines a one-member filter kind and an extension reporting whether a filter array shares any
 * value with a given set, returning false for a null array.
 */
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns
{
    public static class ColumnFiltersEnum
    {
        public enum ColumnFilters
        {
            Text
        }

        public static bool HasAnyItem<T>(this ColumnFilters[] array, params ColumnFilters[] items)
            where T : struct, Enum
        {
            if (array == null)
            {
                return false;
            }

            return Array.Exists(array,
                x => Array.Exists(items, y => x.Equals(y)));
        }
    }
}
