/*
 * Combines two predicate expressions into one that is true only when both are. Each is invoked on
 * one new shared parameter, and the results are joined with a short-circuit AndAlso.
 */
using System;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Extensions
{
    public static class ExpressionExtensions
    {
        public static Expression<Func<T, bool>> AndAlso<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            var param = Expression.Parameter(typeof(T));
            return Expression.Lambda<Func<T, bool>>(
                Expression.AndAlso(Expression.Invoke(expr1, param), Expression.Invoke(expr2, param)),
                param);
        }
    }
}
