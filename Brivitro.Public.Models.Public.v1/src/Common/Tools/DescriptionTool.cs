/*
 * Shortens a description to a prefix of a chosen or default length, leaving shorter text
 * unchanged.
 */
namespace Brivitro.Public.Models.Public.v1.Common.Tools;

public static class DescriptionTool
{
    private const int LIMIT = 50;

    /// <summary>
    /// Length defaults to 50, so a 60-character text yields its first 50 characters, while "abc"
    /// with length 10 stays "abc"; null input gives null because the lifted comparison is false.
    /// </summary>
    public static string? GetShortDescriptionPlain(string? descriptionPlain, int? length = null) =>
        descriptionPlain?.Length > (length ?? LIMIT)
            ? descriptionPlain[0..(length ?? LIMIT)]
            : descriptionPlain;
}
