/*
 * Adds each string from a sequence to a sorted set one at a time. Duplicates are skipped without
 * error.
 */
using System.Collections.Generic;

namespace ValbeRio.Tools.CustomFields
{
    public static class SortedSetExtensions
    {
        public static void AddRange(this SortedSet<string> sortedSet, IEnumerable<string> values)
        {
            foreach(string value in values)
            {
                sortedSet.Add(value);
            }
        }
    }
}
