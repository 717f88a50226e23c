/*
 * Counts relationships where an object is referenced; the route binds its id and type, and
 * SieveModel adds filtering and paging.
 */
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencedListCount;
public class GetReferencedListCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute]
    public string ObjectClass { get; set; } = null!;
    [FromRoute]
    public int ObjectId { get; set; } = default!;
}
