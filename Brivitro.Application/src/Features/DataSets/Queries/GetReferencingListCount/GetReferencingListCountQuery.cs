/*
 * Asks for an int count keyed by the route-bound ObjectClass and ObjectId, and inherits Sieve
 * filter, sort and paging fields.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencingListCount;

public class GetReferencingListCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute]
    public string ObjectClass { get; set; }

    [FromRoute]
    public int ObjectId { get; set; }
}
