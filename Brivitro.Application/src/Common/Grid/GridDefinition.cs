/*
 * Output of the grid column builder: query, columns, custom-fields flag and optional post-action.
 * The internal constructor and init setters keep creation inside this assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.Grid;

public class GridDefinition<T, TOut>
{
    internal GridDefinition()
    {
    }

    public bool HasCustomFields { get; internal init; }
    public List<GridColumn<T, TOut>> Columns { get; internal init; }
    public IQueryable<T> Query { get; internal init; }
    public Func<List<TOut>, CancellationToken, Task> PostAction { get; internal init; }
}
