/*
 * String helpers that pass null and empty input back unchanged. ToUpperFirstChar upper-cases only
 * the first character with current-culture rules, so "table name" becomes "Table name";
 * ReplaceSpacesWithUnderscores turns it into "table_name", touching only literal spaces.
 */
using System;

namespace Brivitro.Repository.Services.Extensions;
public static class StringExtensions
{
    public static string ToUpperFirstChar(this string input)
    {
        if (!string.IsNullOrEmpty(input))
        {
            return char.ToUpper(input[0]) + input.Substring(1, input.Length - 1);
        }
        return input;
    }

    public static string ReplaceSpacesWithUnderscores(this string input)
    {
        if (!string.IsNullOrEmpty(input))
        {
            return input.Replace(" ", "_");
        }
        return input;
    }
}
