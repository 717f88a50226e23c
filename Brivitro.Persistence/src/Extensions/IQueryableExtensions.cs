/*
 * Helpers that build IQueryable filters step by step. ConcatQuery appends one query to another and
 * treats null as "no query". ApplyFilterExpression and WhereOr add a Where only when there is a
 * predicate to apply.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Extensions
{
    public static class IQueryableExtensions
    {
        public static IQueryable<T> ConcatQuery<T>(this IQueryable<T> actual, IQueryable<T> queryToConcat)
        {
            // If one side is null, the other is returned. If both are null, the result is null.
            // Concat keeps duplicate rows.
            if (actual is null) return queryToConcat;
            else if (queryToConcat is null) return actual;
            return actual.Concat(queryToConcat);
        }

        public static IQueryable<T> ApplyFilterExpression<T>(this IQueryable<T> source, Expression<Func<T, bool>> filter)
        {
            if (filter is not null)
                return source.Where(filter);
            return source;
        }

        public static IQueryable<T> WhereOr<T>(this IQueryable<T> source, 
                                                    params Expression<Func<T, bool>>[] predicates)
        {
            // With no predicates, the source is returned unfiltered rather than matching nothing.
            if (predicates == null || predicates.Length == 0)
                return source;

            var paramExpr = Expression.Parameter(typeof(T), "x");
            Expression body = null;
            foreach (var predicate in predicates)
            {
                var invoke = Expression.Invoke(predicate, paramExpr);
                // Builds a left-nested OR chain. For example, predicates p1, p2 and p3 give ((p1
                // || p2) || p3), evaluated on one shared parameter x.
                body = body == null ? invoke : Expression.OrElse(body, invoke);
            }
            var lambda = Expression.Lambda<Func<T, bool>>(body, paramExpr);

            return source.Where(lambda);
        }
    }
}
