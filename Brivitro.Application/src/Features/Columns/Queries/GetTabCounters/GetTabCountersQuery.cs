/*
 * Requests the tab counters for one column, whose id is bound from the route.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Columns.Queries.GetTabCounters;
public class GetTabCountersQuery : IQueryRequest<ColumnTabCountersResponse>
{
    [FromRoute]
    public int ColumnId { get; set; }
}
