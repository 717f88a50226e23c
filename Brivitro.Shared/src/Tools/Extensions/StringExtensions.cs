/*
 * Capitalizes a string's first character. One-character strings become fully uppercase, and null
 * stays null.
 */
namespace Brivitro.Shared.Tools.Extensions
{
    public static class StringExtensions
    {
        public static string FirstLetterToUpper(this string str) => str?.Length > 1 ? char.ToUpper(str[0]) + str[1..] : str?.ToUpper();
    }
}
