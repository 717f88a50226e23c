/*
 * Reads filter values by name out of a Sieve model's parsed filter string. Most getters go through
 * GetStringsFromFilters, which takes the first term naming the key that has at least one value.
 * The int and null helpers then parse or scan those strings. HasNameInFilter checks names alone,
 * so it also matches terms with no values.
 */
using Sieve.Models;

namespace Brivitro.Persistence.Sieve;

public static class SieveParameterExtractor
{
    public static string GetStringFromFilters(SieveModel sieveModel, string name)
    {
        string? result = GetStringsFromFilters(sieveModel, name).FirstOrDefault();
        // Throws when no term with values names the key, so callers get either a non-null string
        // or an exception.
        if (result == null)
        {
            throw new ArgumentNullException(name, $"Filter term with name {name} not found.");
        }

        return result;
    }

    public static string[] GetStringsFromFilters(SieveModel sieveModel, string name)
    {
        FilterTerm? filterTerm = sieveModel.GetFiltersParsed()?
            .FirstOrDefault(filterTerm => filterTerm.Names.Contains(name) && filterTerm.Values.Length != 0);

        if (filterTerm is not null)
        {
            return filterTerm.Values;
        }

        return [];
    }

    public static int GetIntFromFilters(SieveModel sieveModel, string name)
    {
        // Returns 0 when no value parses as an int, so a real 0 cannot be told apart from an
        // absent filter.
        return GetIntsFromFilters(sieveModel, name).FirstOrDefault();
    }

    public static IEnumerable<int> GetIntsFromFilters(SieveModel sieveModel, string name)
    {
        return GetStringsFromFilters(sieveModel, name).Select(stringValue =>
            {
                int intValue;
                // Unparsable strings become null and are dropped by the Where; for example, the
                // values 3, x, 3 yield just 3.
                if (!int.TryParse(stringValue, out intValue))
                {
                    return (int?)null;
                }

                return intValue;
            })
            .Where(val => val.HasValue)
            .Cast<int>()
            .Distinct();
    }

    public static bool HasNameInFilter(SieveModel sieveModel, string name)
    {
        List<FilterTerm>? filters = sieveModel.GetFiltersParsed();
        if (filters == null)
        {
            return false;
        }

        return filters.Any(filterTerm => filterTerm.Names.Contains(name));
    }

    public static bool HasNullInFilter(SieveModel sieveModel, string name)
    {
        string[] values = GetStringsFromFilters(sieveModel, name);
        string? value = values.FirstOrDefault(v => v == "null");
        return value != null;
    }
}
