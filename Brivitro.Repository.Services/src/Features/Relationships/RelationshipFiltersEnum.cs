/*
 * Defines the relationship filter enum and an extension that reports whether a join array shares
 * at least one value with the given items.
 */
using System.Linq;

namespace Brivitro.Repository.Services.Features.Relationships
{
    public static class RelationshipFiltersEnum
    {
        public enum RelationshipFilters
        {
            Text
        }

        public static bool HasAnyItem<T>(this Brivitro.Repository.Services.JoinDefinitions.RelationshipsJoinsEnum.RelationshipsJoins[] array, params Brivitro.Repository.Services.JoinDefinitions.RelationshipsJoinsEnum.RelationshipsJoins[] items) where T : struct, System.Enum
        {
            // A null array gives false, as does an empty array or an empty items list.
            return array?.Any(x => items.Any(y => x.Equals(y))) ?? false;
        }
    }
}
