/*
 * Runs a deferred query with offset and limit, maps the rows, and reports whether more rows
 * follow. It does this by fetching one extra row as a probe.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Services;

public class PaginationService : IPaginationService
{
    public async Task<PagginationResult<TOut>> GetPaginationResultAsync<T, TOut>(System.Func<Task<IQueryable<T>>> func,
        System.Func<T, TOut> mapFunc, OffsetLimitParameters offsetLimitParameters,
        CancellationToken cancellationToken)
    {
        var parameters = offsetLimitParameters;
        // The caller's parameters object is changed in place, so its Limit grows by one; for
        // example, Limit 10 fetches up to 11 rows.
        parameters.Limit = parameters.Limit is not null ? parameters.Limit + 1 : null;
        var result = await (await func()).LimitAndOffset(offsetLimitParameters).ToListAsync(cancellationToken);
        // If 11 rows come back, the last is dropped and IsMoreItems is true. With no limit, Limit
        // stays null and IsMoreItems is false, and mapFunc runs lazily on enumeration.
        var isMoreItems = result.Count == offsetLimitParameters.Limit;
        var items = result.Select(i => mapFunc(i));
        return new PagginationResult<TOut>
        {
            Items = isMoreItems ? items.SkipLast(1) : items,
            IsMoreItems = isMoreItems
        };
    }
}
