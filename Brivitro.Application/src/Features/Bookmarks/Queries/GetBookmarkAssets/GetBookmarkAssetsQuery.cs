/*
 * Requests the collection of bookmarked assets; inheriting SieveModel lets the request carry Sieve
 * filter, sort and paging parameters.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssets;

public class GetBookmarkAssetsQuery : SieveModel, IQueryRequest<CollectionResponse<GetBookmarkAssetResponse>>
{
}
