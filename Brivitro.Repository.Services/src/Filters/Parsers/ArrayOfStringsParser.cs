/*
 * Splits a raw filter value into strings on a delimiter, a comma by default.
 */
using Brivitro.Repository.Services.Filters.Models;
namespace Brivitro.Repository.Services.Filters.Parsers;
public class ArrayOfStringsParser : IQueryFilterParser
{
    public string[] Values { get; private set; }

    public ArrayOfStringsParser(string filterValue, char delimiter = ',')
    {
        // Pieces are not trimmed and empty ones are kept, so "a,,b" gives ["a", "", "b"]; null or
        // empty input gives an empty array.
        Values = string.IsNullOrEmpty(filterValue) ? Array.Empty<string>() : filterValue.Split(delimiter);
    }
}
