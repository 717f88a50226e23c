/*
 * Holds the single join option for licenses and an extension that reports whether a requested
 * array contains any given option, returning false for a null array.
 */
using Brivitro.Repository.Services.JoinDefinitions.Base;
using Brivitro.Repository.Services.JoinIncludes;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class LicensesJoinsEnum
    {
        public enum LicensesJoins
        {
            Metadata
        }

        public static bool HasAnyItem<T>(this LicensesJoins[] array, params LicensesJoins[] items) where T : struct, Enum
        {
            if (array == null)
                return false;

            return array.Any(x => items.Any(y => x.Equals(y)));
        }
    }
}
