/*
 * Finds the first position of a string inside a StringBuilder by brute force, without converting
 * the builder to a string. The public overloads default to position 0 and to ignoring case. Both
 * private searches try each start index and extend a match one character at a time, returning -1
 * when none fits.
 */
using System;
using System.Text;

namespace Brivitro.Data.Sql.SqlServerCe.Support
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Use this overload if you want to ignore casing
        /// The regular indexOf does case-sensitive search.
        /// So far only string char type is supported as argument
        /// </summary>
        public static int IndexOf(this StringBuilder sb, string value)
        {
            return IndexOf(sb, value, 0, true);
        }

        public static int IndexOf(this StringBuilder sb, string value, int startIndex)
        {
            return IndexOf(sb, value, startIndex, true);
        }

        /// <summary>
        /// ignoreCase picks between two searches that differ only in how two characters are
        /// compared.
        /// </summary>
        public static int IndexOf(this StringBuilder sb, string value, int startIndex, bool ignoreCase)
        {
            if (ignoreCase)
            {
                return IndexOfIgnoreCase(sb, value, startIndex);
            }

            return IndexOfCaseSensitive(sb, value, startIndex);
        }

        private static int IndexOfIgnoreCase(StringBuilder sb, string value, int startIndex)
        {
            int index;
            int length = value.Length;
            // This is one past the last start at which value still fits: with sb length 10 and
            // value length 3 it is 8, so i runs from 0 to 7 and i + index never passes 9.
            int maxSearchLength = sb.Length - length + 1;

            for (int i = startIndex; i < maxSearchLength; ++i)
            {
                // Case folding uses char.ToUpperInvariant on each pair of characters, so results
                // do not depend on the current culture.
                if (char.ToUpperInvariant(sb[i]) == char.ToUpperInvariant(value[0]))
                {
                    index = 1;
                    while ((index < length) && (char.ToUpperInvariant(sb[i + index]) == char.ToUpperInvariant(value[index])))
                        ++index;

                    if (index == length)
                        return i;
                }
            }
            return -1;
        }

        private static int IndexOfCaseSensitive(StringBuilder sb, string value, int startIndex)
        {
            int index;
            int length = value.Length;
            int maxSearchLength = sb.Length - length + 1;

            for (int i = startIndex; i < maxSearchLength; ++i)
            {
                if (sb[i] == value[0])
                {
                    index = 1;
                    while ((index < length) && (sb[i + index] == value[index]))
                        ++index;

                    if (index == length)
                        return i;
                }
            }
            return -1;
        }
    }
}
