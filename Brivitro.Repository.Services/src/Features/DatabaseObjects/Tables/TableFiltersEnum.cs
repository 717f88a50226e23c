/*
 * An extension helper together with the TableFilters enum it works on; that enum's only value is
 * Text.
 */
using System;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables
{
    public static class TableFiltersEnum
    {
        /// <summary>
        /// Returns false for a null array. Otherwise it returns true when any element equals any of
        /// items, so an empty items list also gives false.
        /// </summary>
        public static bool HasAnyItem<T>(this TableFilters[] array, params TableFilters[] items) where T : struct, Enum {
            if (array == null)
            {
                return false;
            }

            return array.Any(x => items.Any(y => x.Equals(y)));
        }

        public enum TableFilters
        {
            Text
        }

    }
}
