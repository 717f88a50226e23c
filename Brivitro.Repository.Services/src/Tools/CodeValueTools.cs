/*
 * Lowercases text and swaps spaces for underscores; null input yields null.
 */
namespace Brivitro.Repository.Services.Tools;

public static class CodeValueTools
{
    public static string GetUrlFriendlyInput(string input)
    {
        return input?.ToLower()?.Replace(" ", "_");
    }
}
