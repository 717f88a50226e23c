using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Api.Configuration.Sieve.CustomSorts
{
    public partial class SieveCustomSortFieldMethods
    {
        /// <summary>
        /// Orders by <paramref name="fieldSelector"/>; ascending puts the rows whose <paramref name="emptyValueSelector"/>
        /// gives 1 (empty values) after the others, descending orders by the field alone. With
        /// <paramref name="useThenBy"/> the source must already be ordered (a further sort key).
        /// </summary>
        protected static IQueryable<T> DefaultSort<T, TKey>(IQueryable<T> source, Expression<Func<T, TKey>> fieldSelector,
            Expression<Func<T, int>> emptyValueSelector, bool useThenBy, bool desc)
        {
            if (desc)
            {
                return useThenBy
                    ? ((IOrderedQueryable<T>)source).ThenByDescending(fieldSelector)
                    : source.OrderByDescending(fieldSelector);
            }

            return useThenBy
                ? ((IOrderedQueryable<T>)source).ThenBy(emptyValueSelector).ThenBy(fieldSelector)
                : source.OrderBy(emptyValueSelector).ThenBy(fieldSelector);
        }
    }
}
