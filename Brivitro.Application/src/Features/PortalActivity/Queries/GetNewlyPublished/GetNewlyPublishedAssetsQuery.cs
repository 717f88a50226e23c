/*
 * Request for newly published assets; filtering, sorting and paging come from the inherited Sieve
 * model fields.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublished;

public sealed class GetNewlyPublishedAssetsQuery : SieveModel, IQueryRequest<CollectionResponse<GetNewlyPublishedAssetResponse>>
{
}
