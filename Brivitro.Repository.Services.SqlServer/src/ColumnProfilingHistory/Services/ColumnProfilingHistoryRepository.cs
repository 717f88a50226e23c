/*
 * Reads the profiling history stored for one column through the database context, in three forms:
 * a plain projection of every run, a detailed list filtered and sorted by Sieve, and a count of
 * that same filtered set. The detailed list and the count start from the same per-column query and
 * apply the same Sieve filter, so the count matches the length of the list. The methods share no
 * state beyond the injected context and processor, and can be called in any order.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.ColumnProfilingHistory.Projections;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.ColumnProfilingHistory.Services;

public class ColumnProfilingHistoryRepository : IColumnProfilingHistoryRepository
{
    private readonly ISieveProcessor sieveProcessor;
    private readonly RepositoryDbContext repositoryDbContext;

    /// <summary>
    /// Both dependencies are stored as given and used by every query method.
    /// </summary>
    public ColumnProfilingHistoryRepository(RepositoryDbContext repositoryDbContext,
        ISieveProcessor sieveProcessor)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Returns every stored run for the column, with no filter, sorting or paging applied.
    /// </summary>
    public async Task<IEnumerable<SimpleColumnProfilingHistoryResponse>> GetSimpleColumnProfilingHistory(
        int columnId, CancellationToken cancellationToken = default)
    {
        // The projection is handed to ToListAsync as part of the query, so it is translated to SQL
        // and only its columns are read; with no OrderBy, the row order is whatever the database
        // returns.
        return await repositoryDbContext.ColumnsProfilingHistory
            .Where(columnProfilingHistory => columnProfilingHistory.ColumnId == columnId)
            .Select(ColumnProfilingHistoryProjections.GetSimpleColumnProfilingHistoryResponse)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Returns an empty sequence when the column has no history or the filter matches nothing.
    /// </summary>
    public async Task<IEnumerable<DetailedColumnProfilingHistoryResponse>> GetDetailedColumnProfilingHistory(
        int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        // The column filter comes before Sieve, so Sieve filters can only narrow this column's
        // rows. The Select below builds a new entity holding only the listed properties;
        // properties not listed, such as the column id, keep their default values before the
        // client-side mapping runs.
        var query = repositoryDbContext.ColumnsProfilingHistory
            .Where(columnProfilingHistory => columnProfilingHistory.ColumnId == columnId);

        // Sieve filters and sorts here but never pages, so every matching row for the column is
        // loaded. The explicit sort below is applied after any Sieve sort, so the final order is
        // always newest profiling date first.
        var historyList = await sieveProcessor.Apply(sieveModel, query,
                applyFiltering: true,
                applySorting: true,
                applyPagination: false)
            .Select(columnProfilingHistory => new EntityFrameworkModel.Models.ColumnsProfilingHistory
            {
                HistoryId = columnProfilingHistory.HistoryId,
                ValuesUniqueValues = columnProfilingHistory.ValuesUniqueValues,
                ValuesDistinctRowCount = columnProfilingHistory.ValuesDistinctRowCount,
                ValuesNondistinctRowCount = columnProfilingHistory.ValuesNondistinctRowCount,
                ValuesEmptyRowCount = columnProfilingHistory.ValuesEmptyRowCount,
                ValuesNullRowCount = columnProfilingHistory.ValuesNullRowCount,
                ProfilingDate = columnProfilingHistory.ProfilingDate,
                ProfilingDataType = columnProfilingHistory.ProfilingDataType,
                RowCount = columnProfilingHistory.RowCount,
                StringLengthMax = columnProfilingHistory.StringLengthMax,
                StringLengthMin = columnProfilingHistory.StringLengthMin,
                ValueMaxDate = columnProfilingHistory.ValueMaxDate,
                ValueMinDate = columnProfilingHistory.ValueMinDate,
                ValueMin = columnProfilingHistory.ValueMin,
                ValueMax = columnProfilingHistory.ValueMax,
                ValueMaxString = columnProfilingHistory.ValueMaxString,
                ValueMinString = columnProfilingHistory.ValueMinString,
                ValueAvg = columnProfilingHistory.ValueAvg,
                ValueStddev = columnProfilingHistory.ValueStddev,
                ValueVar = columnProfilingHistory.ValueVar
            })
            .OrderByDescending(columnProfiling => columnProfiling.ProfilingDate)
            .ToListAsync(cancellationToken);
        // Converted on the client; the query has already run, so this only maps the loaded list.
        return historyList.Select(ColumnProfilingHistoryProjections
            .GetDetailedColumnProfilingHistoryResponse);
    }

    /// <summary>
    /// Counts the history rows that the detailed query would return for this column and filter.
    /// </summary>
    public async Task<IntResult> GetDetailedColumnProfilingHistoryCount(
        int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        // Same base query as the detailed list, so both methods see the same rows for a given
        // column and filter.
        var query = repositoryDbContext.ColumnsProfilingHistory
            .Where(columnProfilingHistory => columnProfilingHistory.ColumnId == columnId);

        // Sorting is turned off because order does not change a count; filtering matches the
        // detailed query. For example, if 7 runs exist and the filter keeps 3, Result is 3, and it
        // is 0 when nothing matches.
        var intResult = new IntResult
        {
            Result = await sieveProcessor.Apply(sieveModel, query, 
                applyFiltering: true,
                applySorting: false,
                applyPagination: false)
                .CountAsync(cancellationToken)
        };
        return intResult;
    }
}
