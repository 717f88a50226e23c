/*
 * Request for an object's children as badge-annotated assets. Type and id come from the route, and
 * the inherited Sieve model carries filtering, sorting and paging.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.Models;
using Sieve.Models;

namespace Brivitro.Application.UseCases.GetChildrenList
{
    public class GetChildrenListQuery : SieveModel, IQueryRequest<IEnumerable<AssetWithBadgeResponse>>
    {
        [FromRoute]
        public required string ObjectType { get; init; }
        [FromRoute]
        public required int ObjectId { get; init; }
    }
}
