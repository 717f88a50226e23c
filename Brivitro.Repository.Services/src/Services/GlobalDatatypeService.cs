/*
 * Formats a datatype name for display with the first letter uppercase and the rest lowercase,
 * while Value keeps the source as given.
 */
using Brivitro.Persistence.Common.Models;
using System.Linq;

namespace Brivitro.Repository.Services.Services;

public class GlobalDatatypeService
{
    public ValueNameDTO GetDatatype(string source)
    {
        if (string.IsNullOrEmpty(source))
            return null;

        var result = new ValueNameDTO() { Value = source };
        var datatype = source.ToLower();
        var firstLetter = datatype.FirstOrDefault().ToString();
        // For example, "VARCHAR" becomes "Varchar". Null or empty input was already turned into a
        // null result above.
        var datatypeFormatted = firstLetter.ToUpper() + datatype.Substring(1);

        result.DisplayName = datatypeFormatted;

        return result;
    }
}
