/*
 * Applies optional paging to a query. Null parameters skip paging entirely, and a null or
 * non-positive Offset or Limit skips just that step, since lifted comparisons with null are false.
 * Skip precedes Take, so Offset 20 with Limit 10 yields items 21 to 30.
 */
using Brivitro.Repository.Services.Parameters;
using System.Linq;

namespace Brivitro.Repository.Services.Extensions;
public static class LimitOffsetExtensions
{
    public static IQueryable<TSource> LimitAndOffset<TSource>(this IQueryable<TSource> source, OffsetLimitParameters parameters)
    {
        if (parameters is null)
        {
            return source;
        }
        IQueryable<TSource> result = source;

        if (parameters.Offset > 0)
        {
            result = result.Skip(parameters.Offset.Value);
        }

        if (parameters.Limit > 0)
        {
            result = result.Take(parameters.Limit.Value);
        }

        return result;
    }
}
