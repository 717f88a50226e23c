/*
 * Request for frequently viewed assets. It adds no fields, so callers filter, sort and page
 * through the inherited Sieve model properties.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisited;

public sealed class GetFrequentlyViewedAssetsQuery : SieveModel, IQueryRequest<CollectionResponse<GetFrequentlyViewedAssetResponse>>
{
}
