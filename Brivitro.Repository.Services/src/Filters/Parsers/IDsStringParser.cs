/*
 * Parses a delimited string into integer IDs and skips every piece that is not an integer.
 */
using Brivitro.Repository.Services.Filters.Models;
namespace Brivitro.Repository.Services.Filters.Parsers;
public class IDsStringParser : IQueryFilterParser
{
    public IDsStringParser(string filterValue, char delimiter = ',')
    {
        var foundIds = new List<int>();
        Values = Array.Empty<int>();
        if (!string.IsNullOrEmpty(filterValue))
        {
            var values = filterValue.Split(delimiter);

            foreach (var value in values)
            {
                // Bad pieces are dropped silently, so "1,x,3" gives [1, 3]; by default
                // int.TryParse accepts surrounding whitespace.
                if (int.TryParse(value, out var number))
                    foundIds.Add(number);
            }
            Values = foundIds.ToArray();
        }
    }
    
    public int[] Values { get; private set; }
}
