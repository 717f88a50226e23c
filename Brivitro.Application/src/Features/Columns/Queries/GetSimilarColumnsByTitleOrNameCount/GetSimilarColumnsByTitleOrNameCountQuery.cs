/*
 * Carries the column id, bound from the route, together with the Sieve paging, sorting and
 * filtering input for a query that returns an integer count.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.Columns.Queries.GetSimilarColumnsByTitleOrNameCount;

public class GetSimilarColumnsByTitleOrNameCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute]
    public int ColumnId { get; set; }
}
