using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Features.Badges.Models;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

/// <summary>
/// Represents a query to retrieve a paginated or collection of badges assets.
/// </summary>
public class GetLinksAssetsQuery : SieveModel, IQueryRequest<CollectionResponse<BadgeLinkAssetDTO>>
{
    /// <summary>
    /// Represents the string to search for badge link name and badge link group.
    /// </summary>
    [FromRoute]
    public string? Group { get; init; }
}
