/*
 * Data-access counterpart of the profiling history query service, with the same three operations,
 * returning bare sequences and an IntResult instead of Result-wrapped collection responses.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Sieve.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
public interface IColumnProfilingHistoryRepository
{
    Task<IEnumerable<SimpleColumnProfilingHistoryResponse>> GetSimpleColumnProfilingHistory(int columnId, CancellationToken cancellationToken = default);
    Task<IEnumerable<DetailedColumnProfilingHistoryResponse>> GetDetailedColumnProfilingHistory(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// The count comes back as an IntResult, the same type the query service wraps in a Result.
    /// </summary>
    Task<IntResult> GetDetailedColumnProfilingHistoryCount(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default);
}
