/*
 * Shortens paths longer than 50 characters by keeping the start and the end around an ellipsis,
 * giving exactly 50 characters.
 */
using System;

namespace Brivitro.Repository.Services.Tools;

public static class PathHelper
{
    private const int MaxLength = 50;
    private const string SplitterString = "...";

    public static string GetPathShort(string path)
    {
        if (string.IsNullOrEmpty(path) || path.Length <= MaxLength)
            return path;
        return GetShortSingleElement(path, MaxLength);
    }

    private static string GetShortSingleElement(string path, int maxLength)
    {
        if (string.IsNullOrEmpty(path) || path.Length <= maxLength)
            return path;

        int patternLength = SplitterString.Length;
        // (50 - 3) / 2 = 23.5 rounds up to 24 leading characters, then 47 - 24 = 23 trailing ones,
        // so 24 + 3 + 23 = 50.
        int firstRandLength = (int)Math.Ceiling((maxLength - patternLength) / 2f);
        int secondRandLength = (maxLength - patternLength) - firstRandLength;
        return path.Substring(0, firstRandLength) + SplitterString + path.Substring(path.Length - secondRandLength, secondRandLength);
    }
}
