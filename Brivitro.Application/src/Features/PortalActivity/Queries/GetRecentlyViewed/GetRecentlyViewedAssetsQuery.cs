/*
 * Query for recently viewed assets; inheriting SieveModel lets the caller's filter, sort and
 * paging values reach the repository's recent activity lookup.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewed;

public sealed class GetRecentlyViewedAssetsQuery : SieveModel, IQueryRequest<CollectionResponse<GetRecentlyViewedAssetResponse>>;
