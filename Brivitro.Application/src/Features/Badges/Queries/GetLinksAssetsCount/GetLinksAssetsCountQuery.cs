/*
 * Count query: inherits Sieve's filter, sort and paging fields and adds a required, route-bound
 * Group.
 */
using Brivitro.Application.Authorizers;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssetsCount;

public class GetLinksAssetsCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute] public required string Group { init; get; }
}
