/*
 * Keeps the raw filter value exactly as passed, null included.
 */
using Brivitro.Repository.Services.Filters.Models;
namespace Brivitro.Repository.Services.Filters.Parsers;
public class StringParser : IQueryFilterParser
{
    public string Value { get; private set; }

    public StringParser(string filterValue)
    {
        Value = filterValue;
    }
}
