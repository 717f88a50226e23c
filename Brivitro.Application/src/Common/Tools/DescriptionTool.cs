/*
 * Guesses whether text is HTML by looking for a tag such as "<b>" or "</p>", or for an entity such
 * as "&amp;" or "&#39;".
 */
namespace Brivitro.Application.Common.Tools;

using System.Text.RegularExpressions;

public static class DescriptionTool
{
    public static bool IsHtml(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return false;
        }

        var htmlPattern = """<\s*\/?\s*[a-zA-Z]+[^>]*>""";
        // An entity needs at least two letters or two digits after the ampersand, so "&a;" and
        // "&#9;" do not count.
        var entityPattern = "&[a-zA-Z]{2,};|&#\\d{2,};";

        var htmlRegex = new Regex(htmlPattern, RegexOptions.Compiled);
        var entityRegex = new Regex(entityPattern, RegexOptions.Compiled);

        return htmlRegex.IsMatch(input) || entityRegex.IsMatch(input);
    }
}
