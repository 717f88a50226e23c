/*
 * Glossary entry filter kinds, plus a helper that tests an array for any of several of them.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntries;

public static class GlossaryEntryFiltersEnum
{
    public enum GlossaryEntryFilters
    {
        TypeIn,
        TypeEqual,
        TypeNotEqual,
        Name
    }

    /// <summary>
    /// A null array or an empty items list gives false; for example, [Name] checked against TypeIn
    /// and Name gives true.
    /// </summary>
    public static bool HasAnyItem<T>(this GlossaryEntryFilters[] array, params GlossaryEntryFilters[] items) where T : struct, Enum =>
        array?.Any(x => items.Any(y => x.Equals(y))) ?? false;
}
