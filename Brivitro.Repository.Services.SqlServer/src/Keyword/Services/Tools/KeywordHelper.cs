/*
 * Normalizes a search keyword by turning each listed punctuation string into a space and then
 * removing all spaces, so "a.b c" becomes "abc".
 */
namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Tools;
public static class KeywordHelper
{
    public static string GetFormatedKeyword(string keyword)
    {
        string keywordSanitized = keyword;
        foreach (string charToRemove in new string[] { "_", ".", ",", "@", "*", "/", "\\\\", ":", "?", "(", ")", "[", "]", "-", "\"", "'", "\"" })
        {
            keywordSanitized = keywordSanitized.Replace(charToRemove, " ");
        }

        // Removing every space also joins separate words together, so the result never contains a
        // space.
        return keywordSanitized.Replace(" ", "").Trim();
    }
}
