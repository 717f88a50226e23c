/*
 * URL-decodes the input, then escapes LIKE wildcard characters with backslashes and doubles quotes
 * and braces.
 */
using System.Web;

namespace Brivitro.Repository.Services.Tools;

public static class EscapingSql
{
    public static string Escape(string input)
    {
        input = HttpUtility.UrlDecode(input);
        if (string.IsNullOrEmpty(input))
            return string.Empty;
        // The backslash is replaced first so that the backslashes added for later characters are
        // not doubled again.
        return input.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("^", "\\^")
                          .Replace("[", "\\[").Replace("]", "\\]").Replace("'", "''").Replace("{", "{{").Replace("}", "}}");
    }
}
