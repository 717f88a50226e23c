// Stands in for the Sieve package (not served here): ordering an IQueryable by a property path given as text.
using System.Linq;
using System.Linq.Expressions;

namespace Sieve.Extensions
{
    public static class LinqExtensions
    {
        /// <summary>
        /// Orders by the property path ("Name", "Owner.Name"), or adds a further key when useThenBy
        /// is set (the source must then be ordered already).
        /// </summary>
        public static IQueryable<TEntity> OrderByDynamic<TEntity>(this IQueryable<TEntity> source,
            string fullPropertyName, bool desc, bool useThenBy)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TEntity), "e");
            Expression body = parameter;
            foreach (string member in fullPropertyName.Split('.'))
            {
                body = Expression.PropertyOrField(body, member);
            }

            string method = (useThenBy ? "ThenBy" : "OrderBy") + (desc ? "Descending" : string.Empty);
            MethodCallExpression call = Expression.Call(typeof(Queryable), method, new[] { typeof(TEntity), body.Type },
                source.Expression, Expression.Quote(Expression.Lambda(body, parameter)));
            return source.Provider.CreateQuery<TEntity>(call);
        }
    }
}
