/*
 * Sorts queries over CustomFieldsData types by the string custom fields Field99 and Field100. Each
 * public method builds two selectors for its field and passes them to SortByField. That helper
 * either starts a new ordering or, when useThenBy is set, extends the ordering the caller already
 * applied. Ascending sorts put null or empty values after filled ones, while descending sorts
 * order by the field alone.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Api.Configuration.Sieve.CustomSorts
{
    public partial class SieveCustomSortFieldMethods
    {
        public IQueryable<T> Field99<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : CustomFieldsData
        {
            Expression<Func<T, string>> fieldSelector = r => r.Field99;
            // Null or "" maps to 1 and any other value to 0, so sorting ascending on this flag
            // moves empty values to the end.
            Expression<Func<T, int>> emptyValueSelector = r => string.IsNullOrEmpty(r.Field99) ? 1 : 0;
            return SortByField<T>(source, fieldSelector, emptyValueSelector, useThenBy, desc);
        }
        public IQueryable<T> Field100<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : CustomFieldsData
        {
            Expression<Func<T, string>> fieldSelector = r => r.Field100;
            Expression<Func<T, int>> emptyValueSelector = r => string.IsNullOrEmpty(r.Field100) ? 1 : 0;
            return SortByField<T>(source, fieldSelector, emptyValueSelector, useThenBy, desc);
        }

        private static IQueryable<T> SortByField<T>(IQueryable<T> source, Expression<Func<T, string>> fieldSelector,
            Expression<Func<T, int>> emptyValueSelector, bool useThenBy, bool desc)
            where T : CustomFieldsData
        {
            // The descending branch never uses the empty-value flag, so empty values fall wherever
            // the field ordering itself places them.
            if (desc)
            {
                if (!useThenBy)
                {
                    return source.OrderByDescending(fieldSelector);
                }

                // With useThenBy set, the source is treated as already ordered, and this call
                // appends a secondary key.
                return ((IOrderedQueryable<T>)source).ThenByDescending(fieldSelector);
            }

            if (!useThenBy)
            {
                // For values "b", null and "a", the flags are 0, 1 and 0, so the order becomes
                // "a", "b", null.
                return source.OrderBy(emptyValueSelector).ThenBy(fieldSelector);
            }

            return ((IOrderedQueryable<T>)source).ThenBy(emptyValueSelector).ThenBy(fieldSelector);
        }
    }
}
