/*
 * Accepts only names from field1 to field100. A null name fails, and the regex rejects leading
 * zeros, so field05, field0 and field101 all fail.
 */
using System.Text.RegularExpressions;

namespace Brivitro.Application.Features.CustomFields.Services;

public static partial class CustomFieldNameValidator
{
    public static bool Validate(string? fieldName)
    {
        if (fieldName is null)
        {
            return false;
        }
        return CustomFieldNameRegex().IsMatch(fieldName);
    }

    [GeneratedRegex(@"^field([1-9][0-9]?|100)$")]
    private static partial Regex CustomFieldNameRegex();
}
