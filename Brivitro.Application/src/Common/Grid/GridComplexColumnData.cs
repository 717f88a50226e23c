/*
 * Pairs a preparation step run once over all grid rows with a per-row function whose result is
 * written to the column's property.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.Grid;

public class GridComplexColumnData<TOut>
{
    public Func<List<TOut>, CancellationToken, Task> Preparation { get; set; }
    public Func<TOut, object> Assign { get; set; }
}
