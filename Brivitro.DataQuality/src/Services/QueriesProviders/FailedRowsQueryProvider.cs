/*
 * Builds the query that reads back the failing rows of an instance. Provide takes the query
 * already built for the instance and nests it as a subquery. The selected and sort column ids come
 * from the instance's JSON settings and are resolved to names in one repository call. The outer
 * SELECT lists the selected columns, then adds ORDER BY and the dialect's row limit, in that
 * order.
 */
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Common;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Services.QueriesProviders;

/// <summary>
/// Selects the saved and additional columns (in that order, each once) from the instance's failing rows,
/// sorted as the instance says and limited to its failed-rows limit. Unknown column ids are skipped.
/// </summary>
public class FailedRowsQueryProvider : IFailedRowsQueryProvider
{
    private readonly IFailedRowsRepositoryDataProvider repositoryDataProvider;

    public FailedRowsQueryProvider(IFailedRowsRepositoryDataProvider repositoryDataProvider)
    {
        this.repositoryDataProvider = repositoryDataProvider;
    }

    public DataQualityResult<FailedRowsQuery> Provide(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        InstanceQueryProcessedData instanceQueryProcessedData)
    {
        if (!context.SaveFailedRows)
        {
            // Success with an empty query means nothing is saved, so callers test for an empty
            // string rather than a failure.
            return DataQualityResult<FailedRowsQuery>.Success(new FailedRowsQuery { Query = string.Empty });
        }

        // Saved ids come first and additional ids after them; Distinct keeps each first
        // occurrence, so [3,5] and [5,7] give 3, 5, 7.
        var selectedIds = (FailedRowDataFieldsParser.Deserialize(context.FailedRowsColumnsId)?.ColumnFields ?? [])
            .Concat(FailedRowDataFieldsParser.Deserialize(context.FailedRowsColumnsAdditional)?.ColumnFields ?? [])
            .Distinct()
            .ToList();
        var sortFields = FailedRowSortFieldsParser.Deserialize(context.FailedRowsColumnsSorting)?.Columns ?? [];

        // Sort ids are fetched too, because an ORDER BY column need not be selected. ToDictionary
        // throws if the repository returns one ColumnId twice.
        var columns = repositoryDataProvider
            .GetColumnsQueryData(selectedIds.Concat(sortFields.Select(field => field.ColumnId)).Distinct().ToArray())
            .ToDictionary(column => column.ColumnId);
        var queryBuilder = QueryBuilderFactory.GetQueryBuilder(databaseType);

        // Only Name is quoted and used, not Path. Ids that the repository did not return drop out
        // here.
        var selectList = selectedIds.Where(columns.ContainsKey).Select(id => queryBuilder.GetFieldName(columns[id].Name)).ToList();
        if (selectList.Count == 0)
        {
            return DataQualityResult<FailedRowsQuery>.Failure("No known column is selected for the failed rows.");
        }

        // The ';' is stripped so the instance query can sit inside FROM ( ).
        var query = $"SELECT {string.Join(", ", selectList)}\r\nFROM ({instanceQueryProcessedData.RuleInstanceQuery.Trim().TrimEnd(';')}) failed_rows";
        var orderBy = sortFields.Where(field => columns.ContainsKey(field.ColumnId))
            .Select(field => queryBuilder.GetFieldName(columns[field.ColumnId].Name) + (field.Descending ? " DESC" : string.Empty))
            .ToList();
        if (orderBy.Count > 0)
        {
            query += $"\r\nORDER BY {string.Join(", ", orderBy)}";
        }

        // A null or non-positive limit means no limit. The limit is applied after ORDER BY, so
        // MySQL gets "ORDER BY ... LIMIT 100", while SQL Server puts TOP (100) after the first
        // SELECT.
        if (context.FailedRowsLimit is > 0)
        {
            query = queryBuilder.ApplyLimit(query, context.FailedRowsLimit.Value);
        }

        return DataQualityResult<FailedRowsQuery>.Success(new FailedRowsQuery { Query = query });
    }
}
