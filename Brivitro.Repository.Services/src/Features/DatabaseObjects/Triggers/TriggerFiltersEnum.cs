/*
 * Defines trigger filter values and an extension method that reports whether a filter array shares
 * any value with the given filters.
 */
using System;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Triggers;

public static class TriggerFiltersEnum
{
    public enum TriggerFilters
    {
        Text,
    }

    public static bool HasAnyItem<T>(this TriggerFilters[] array, params TriggerFilters[] items)
        where T : struct, Enum
    {
        // A null array yields false instead of throwing.
        if (array == null)
        {
            return false;
        }
        // Empty array or items yields false; [Text] checked against Text yields true.
        return array.Any(x => items.Any(y => x.Equals(y)));
    }
}
