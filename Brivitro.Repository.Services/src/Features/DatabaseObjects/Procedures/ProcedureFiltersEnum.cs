/*
 * Declares the procedure filter values, which are only Text so far, and an extension that checks
 * whether a filter array holds any requested filter.
 */
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures
{
    public static class ProcedureFiltersEnum
    {
        public enum ProcedureFilters
        {
            Text,
        }

        /// <summary>
        /// A null array returns false. An empty items list also returns false, because the inner
        /// Any never matches.
        /// </summary>
        public static bool HasAnyItem<T>(this ProcedureFilters[] array, params ProcedureFilters[] items)
        where T : struct, System.Enum
        {
            if (array == null)
            {
                return false;
            }
            return array.Any(x => items.Any(y => x.Equals(y)));
        }
    }
}
