/*
 * Serves a column's profiling history by passing each query to the repository and wrapping what it
 * returns in a successful Result. No failure Result is built here, so errors from the repository
 * reach the caller unchanged. The simple query takes only the column id, while the detailed list
 * and its count also take a Sieve model.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
using Sieve.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.ColumnProfilingHistory.Services
{
    public class ColumnProfilingHistoryQueryService : IColumnProfilingHistoryQueryService
    {
        /// <summary>
        /// Despite its name, this holds the repository that runs the queries.
        /// </summary>
        private readonly IColumnProfilingHistoryRepository profilingHistoryQueryService;

        public ColumnProfilingHistoryQueryService(IColumnProfilingHistoryRepository profilingHistoryQueryService)
        {
            this.profilingHistoryQueryService = profilingHistoryQueryService;
        }

        public async Task<Result<CollectionResponse<SimpleColumnProfilingHistoryResponse>>> GetSimpleColumnProfilingHistory(int columnId, CancellationToken cancellationToken = default)
        {
            var profilingHistory = await profilingHistoryQueryService.GetSimpleColumnProfilingHistory(columnId, cancellationToken);
            // The repository's rows are wrapped in a collection response without further mapping.
            var response = new CollectionResponse<SimpleColumnProfilingHistoryResponse>(profilingHistory);
            return Result<CollectionResponse<SimpleColumnProfilingHistoryResponse>>.Success(response);
        }

        public async Task<Result<CollectionResponse<DetailedColumnProfilingHistoryResponse>>> GetDetailedColumnProfilingHistory(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            // The Sieve model is handed to the repository unchanged, so filtering, sorting and
            // paging happen there.
            var profilingHistory = await profilingHistoryQueryService.GetDetailedColumnProfilingHistory(columnId, sieveModel, cancellationToken);
            var response = new CollectionResponse<DetailedColumnProfilingHistoryResponse>(profilingHistory);
            return Result<CollectionResponse<DetailedColumnProfilingHistoryResponse>>.Success(response);
        }

        public async Task<Result<IntResult>> GetDetailedColumnProfilingHistoryCount(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            // The count takes the same column id and Sieve model as the detailed query, and the
            // repository's IntResult is returned as is.
            var response = await profilingHistoryQueryService.GetDetailedColumnProfilingHistoryCount(columnId, sieveModel, cancellationToken);
            return Result<IntResult>.Success(response);
        }
    }
}
