/*
 * Tidies text before it goes into prompt messages; both helpers return an empty string for null
 * input.
 */
using System;
using System.Text.RegularExpressions;

namespace Brivitro.LLMs.AIAutodocumentation.Helpers
{
    public class MessageCleaner
    {
        public static string RemoveSpecialCharacters(string input)
        {
            // Anchored at the start, so only a leading run of non-alphanumerics is removed: "**
            // Orders" becomes "Orders", and "a-b" is unchanged.
            Regex regex = new Regex(@"^[^a-zA-Z0-9]*");
            if (input != null)
            {
                return regex.Replace(input, "");
            }
            return string.Empty;
        }

        public static string CleanDescription(string description)
        {
            if (description != null)
            {
                // Escaped quotes turn into apostrophes before lone backslashes become spaces, so
                // a\"b gives a'b rather than a 'b.
                return description.Replace('\r', ' ').Replace('\n', ' ').Replace("\\\"", "'").Replace("\"", "'").Replace('\\', ' ');

            }
            return string.Empty;
        }
    }
}
