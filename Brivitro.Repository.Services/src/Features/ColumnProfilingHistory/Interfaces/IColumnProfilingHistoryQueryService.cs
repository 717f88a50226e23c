/*
 * Service contract for a column's profiling history that wraps each answer in a Result: a simple
 * collection, a detailed collection shaped by a Sieve model, and a count of the detailed entries.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Sieve.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
public interface IColumnProfilingHistoryQueryService
{
    Task<Result<CollectionResponse<SimpleColumnProfilingHistoryResponse>>> GetSimpleColumnProfilingHistory(int columnId, CancellationToken cancellationToken = default);
    Task<Result<CollectionResponse<DetailedColumnProfilingHistoryResponse>>> GetDetailedColumnProfilingHistory(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// Receives the same column id and Sieve model as the detailed query above.
    /// </summary>
    Task<Result<IntResult>> GetDetailedColumnProfilingHistoryCount(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default);
}
