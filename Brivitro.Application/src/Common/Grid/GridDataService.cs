using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Common.Grid;

public class GridDataService : IGridDataService
{
    private readonly ICustomFieldsRepository customFieldsRepository;

    public GridDataService(ICustomFieldsRepository customFieldsRepository)
    {
        this.customFieldsRepository = customFieldsRepository;
    }

    /// <summary>
    /// Runs a query on a grid definition, but only on columns specified in the columns parameter. This is used to get the data for the grid.
    /// The class that is used in the builder is the mapping of the things we want to show. It is usually different from the model of database query and the public resource model.
    /// </summary>
    /// <param name="columns">Columns specified by our request. Basically what grid columns we are interested in</param>
    /// <param name="gridDefinition">The grid definition or our grid</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <typeparam name="T">The model for our database query</typeparam>
    /// <typeparam name="TOut">The model for out grid representation, it is mapped onto a public resource model in the next step in the QueryHandler</typeparam>
    /// <returns>The list of the TOut values</returns>
    public async Task<List<TOut>> GetGridData<T, TOut>(
        List<string> columns,
        GridDefinition<T, TOut> gridDefinition,
        CancellationToken cancellationToken = default)
        where TOut : class
    {
        // Order matters: custom fields come first, then basic columns, and all are joined into a
        // single projection.
        List<string> columnsToQuery = new List<string>();

        if (gridDefinition.HasCustomFields)
        {
            columnsToQuery = await GetCustomFieldColumns(columns, cancellationToken);
        }

        columnsToQuery.AddRange(GetBasicColumns(gridDefinition.Columns, columns));

        // Requested names that match neither a column nor a custom field are silently ignored.
        List<TOut> result = await RunDynamicQueryAsync<T, TOut>(gridDefinition.Query, columnsToQuery, cancellationToken);

        // Request matching is case-insensitive, unlike the duplicate check in the builder.
        var manualColumns = gridDefinition.Columns.Where(columnDefinition => columnDefinition.IsManual).Where(
            columnDefinition => columns.Contains(columnDefinition.GridName,
                StringComparer.OrdinalIgnoreCase));
        // Complex columns run sequentially in definition order, so a later Preparation can rely on
        // values assigned by earlier ones.
        foreach (var column in manualColumns)
        {
            await ProcessComplexColumn(column, result, cancellationToken);
        }

        // PostAction runs last, after every complex column has been assigned.
        if (gridDefinition.PostAction != null)
        {
            await gridDefinition.PostAction(result, cancellationToken);
        }

        return result;
    }

    private List<string> GetBasicColumns<T, TOut>(List<GridColumn<T, TOut>> gridDefinitionColumns,
        List<string> columns)
    {
        return gridDefinitionColumns
            .Where(columnDefinition => !columnDefinition.IsManual)
            .Where(columnDefinition => columns.Contains(columnDefinition.GridName, StringComparer.OrdinalIgnoreCase) ||
                                       columnDefinition.IsPrimary)
            .Select(columnDefinition => columnDefinition.ToParameter()).ToList();
    }

    private async Task<List<string>> GetCustomFieldColumns(List<string> columns,
        CancellationToken cancellationToken = default)
    {
        // Custom field names go into the projection unchanged, so each must be a valid member of T
        // and TOut.
        return (await customFieldsRepository.GetCustomFields(cancellationToken))
            .Where(field => columns.Contains(field.FieldName, StringComparer.OrdinalIgnoreCase))
            .Select(field => field.FieldName).ToList();
    }

    private async Task<List<TOut>> RunDynamicQueryAsync<T, TOut>(IQueryable<T> query, List<string> columnsToQuery,
        CancellationToken cancellationToken) where TOut : class
    {
        // Builds a System.Linq.Dynamic.Core projection such as "new (Id,Name)" into TOut; only
        // these members are populated.
        return await (query.Select(typeof(TOut), "new (" + string.Join(',', columnsToQuery) + ")")).ToDynamicListAsync<TOut>(cancellationToken);
    }

    /// <summary>
    /// We have two types of columns. Manual and non-manual. Manual columns need further processing: the column's Preparation runs on the queried data, then Assign sets the column's value on every row.
    /// </summary>
    /// <param name="column">Our manual column - contains Preparation and Assign methods for the code to run complex operations on data</param>
    /// <param name="result">Previously queried data</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <typeparam name="T">The model for our database query</typeparam>
    /// <typeparam name="TOut">The model for out grid representation, it is mapped onto a public resource model in the next step in the QueryHandler</typeparam>
    private async Task ProcessComplexColumn<T, TOut>(GridColumn<T, TOut> column, List<TOut> result,
        CancellationToken cancellationToken)
        where TOut : class
    {
        // Preparation sees every row before any Assign call.
        await column.Preparation(result, cancellationToken);
        
        foreach (var item in result)
        {
            // The property is looked up by the exact grid name; if TOut has none, Assign is
            // skipped for that row.
            var property = typeof(TOut).GetProperty(column.GridName);
            if (property != null)
            {
                var value = column.Assign(item);
                property.SetValue(item, value);
            }

        }
    }
}
