/*
 * Defines the glossary filter kinds and a test for whether a filter array contains any of the
 * given items.
 */
using System.Linq;

namespace Brivitro.Repository.Services.Features.Glossaries;

public static class GlossaryFiltersEnum
{
    public enum GlossaryFilters
    {
        Text,
    }

    public static bool HasAnyItem<T>(this GlossaryFilters[] array, params GlossaryFilters[] items) where T : struct, System.Enum
    {
        // A null array counts as containing none of the items. For example, [Text] checked for
        // Text gives true, and an empty array gives false.
        if (array == null)
        {
            return false;
        }

        return array.Any(x => items.Any<GlossaryFilters>(y => x.Equals(y)));
    }
}
