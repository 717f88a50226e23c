/*
 * Truncates a title to at most 250 characters; null passes through.
 */
namespace Brivitro.Repository.Services.Services;

public static class StringFieldLimiter
{
    public static string GetTitle(string input)
    {
        return input?.Length > 250 ? input.Substring(0, 250) : input;
    }
}
