/*
 * Defines the domain list filters and an extension that reports whether a filter array shares any
 * value with the given items.
 */
using System;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Domains.Enums
{
    public static class DomainsFiltersEnum
    {
        public enum DomainFilters
        {
            Text
        }

        public static bool HasAnyItem<T>(this DomainFilters[] array, params DomainFilters[] items) where T : struct, Enum
        {
            // A null filter array means none of the items match.
            if (array == null)
            {
                return false;
            }

            return array.Any(x => items.Any(y => x.Equals(y)));
        }
    }
}
