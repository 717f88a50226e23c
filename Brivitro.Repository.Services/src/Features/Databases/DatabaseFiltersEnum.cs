/*
 * Declares a single-value database filter enum and an extension that reports whether a filter
 * array shares any value with the given items.
 */
using System;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Databases
{
    public static class DatabaseFiltersEnum
    {
        public enum DatabaseFilters
        {
            Text
        }

        /// <summary>
        /// A null array or an empty items list returns false.
        /// </summary>
        public static bool HasAnyItem<T>(this DatabaseFilters[] array, params DatabaseFilters[] items) where T : struct, Enum
        {
            if (array == null)
                return false;

            return array.Any(x => items.Any(y => x.Equals(y)));
        }
    }
}
