/*
 * Describes one grid column: the database field it reads, the name it appears under in the grid,
 * and optional hooks to prepare loaded rows and compute a cell value. Only code in this assembly
 * can create or set a column.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.Grid;

public class GridColumn<T, TOut>
{
    internal GridColumn() { }

    public string GridName { get; internal init; }
    public string DatabaseField { get; internal init; }
    public Func<List<TOut>, CancellationToken, Task> Preparation { get; internal init; }
    public Func<TOut, object> Assign { get; internal init; }
    public bool IsManual { get; internal init; }
    public bool IsPrimary { get; internal init; }

    /// <summary>
    /// Builds a select-list fragment, so DatabaseField "t.Name" with GridName "Name" gives "t.Name
    /// as Name".
    /// </summary>
    public string ToParameter() => $"{DatabaseField} as {GridName}";
}
