/*
 * Declares one query that returns a CollectionDTO of TableRowCountAllResponse items for a table
 * id. The cancellation token is optional.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;

public interface ITableStatisticsQueryService
{
    Task<CollectionDTO<TableRowCountAllResponse>> GetTableRowCountsAllAsync(int tableId, CancellationToken cancellationToken = default);
}
