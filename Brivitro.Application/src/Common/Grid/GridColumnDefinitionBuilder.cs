/*
 * Collects column definitions, a source query, a custom-fields flag and an optional post-action,
 * then produces a grid definition for GridDataService. Every Add method rejects a grid name
 * already used by any column kind, comparing names case-sensitively. Build demands at least one
 * primary column and a source query. The columns are copied into a new list, so columns added to
 * the builder after Build do not reach the built definition. Methods can be called in any order
 * before Build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.Grid;

public class GridColumnDefinitionBuilder<T, TOut>
{
    private readonly List<GridColumn<T, TOut>> columnDefinition = new List<GridColumn<T, TOut>>();

    private IQueryable<T> sourceQuery;

    private bool hasCustomFields;

    private Func<List<TOut>, CancellationToken, Task> postAction;

    public GridColumnDefinitionBuilder<T, TOut> AddSourceQuery(IQueryable<T> query)
    {
        this.sourceQuery = query;
        return this;
    }

    /// <summary>
    /// Several primary columns are allowed; the check only rejects duplicate names. GridDataService
    /// queries primary columns even when the request does not list them.
    /// </summary>
    public GridColumnDefinitionBuilder<T, TOut> AddPrimaryColumn(string gridName, string databaseField)
    {
        if (columnDefinition.Any(column => column.GridName == gridName))
        {
            throw new Exception("Column with this name already exists");
        }

        columnDefinition.Add(new GridColumn<T, TOut>
        {
            GridName = gridName,
            DatabaseField = databaseField,
            IsPrimary = true
        });
        return this;
    }

    public GridColumnDefinitionBuilder<T, TOut> AddSimpleColumn(string gridName, string databaseField)
    {
        if (this.columnDefinition.Any(column => column.GridName == gridName))
        {
            throw new Exception("Column with this name already exists");
        }

        this.columnDefinition.Add(new GridColumn<T, TOut>
        {
            GridName = gridName,
            DatabaseField = databaseField
        });
        return this;
    }

    /// <summary>
    /// Complex columns have no database field. After the query, Preparation runs once over all
    /// rows, then each row's property named by the grid name receives Assign's result.
    /// </summary>
    public GridColumnDefinitionBuilder<T, TOut> AddComplexColumn(string gridName,
        GridComplexColumnData<TOut> complexColumnData)
    {
        if (columnDefinition.Any(column => column.GridName == gridName))
        {
            throw new Exception("Column with this name already exists");
        }

        if (complexColumnData.Preparation == null || complexColumnData.Assign == null)
        {
            throw new ArgumentNullException(nameof(complexColumnData.Preparation),
                "Preparation and Assign cannot be null");
        }

        this.columnDefinition.Add(new GridColumn<T, TOut>
        {
            GridName = gridName,
            Preparation = complexColumnData.Preparation,
            Assign = complexColumnData.Assign,
            IsManual = true
        });
        return this;
    }

    /// <summary>
    /// With this flag set, requested names that match custom field names are added to the projected
    /// columns.
    /// </summary>
    public GridColumnDefinitionBuilder<T, TOut> AddCustomFields()
    {
        this.hasCustomFields = true;
        return this;
    }

    /// <summary>
    /// A later call replaces the earlier post-action; without any call, Build leaves it null and
    /// the step is skipped.
    /// </summary>
    public GridColumnDefinitionBuilder<T, TOut> AddPostAction(Func<List<TOut>, CancellationToken, Task> postAction)
    {
        if (postAction == null)
        {
            throw new ArgumentNullException(nameof(postAction), "postAction cannot be null");
        }

        this.postAction = postAction;
        return this;
    }

    public GridDefinition<T, TOut> Build()
    {
        if (!this.columnDefinition.Any(column => column.IsPrimary))
        {
            throw new Exception("Primary column is required");
        }

        if (this.sourceQuery == null)
        {
            throw new Exception("Source query is required");
        }

        return new GridDefinition<T, TOut>
        {
            Columns = [.. this.columnDefinition],
            HasCustomFields = this.hasCustomFields,
            Query = this.sourceQuery,
            PostAction = this.postAction,
        };
    }

}
