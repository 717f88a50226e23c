/*
 * Declares a generic helper that builds a PagginationResult from a query source, a mapping from T
 * to TOut, and offset and limit parameters.
 */
using Brivitro.Repository.Services.Parameters;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Interfaces;

public interface IPaginationService
{
    /// <summary>
    /// The source is a Func returning a Task of an IQueryable. The query is therefore created only
    /// when the implementation invokes it, and mapFunc converts each item to TOut.
    /// </summary>
    Task<PagginationResult<TOut>> GetPaginationResultAsync<T,TOut>(
        Func<Task<IQueryable<T>>> sourceFunc,
        Func<T, TOut> mapFunc,
        OffsetLimitParameters offsetLimitParameters,
        CancellationToken cancellationToken);
}
