/*
 * Count request for newly published assets, filtered through inherited Sieve fields.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublishedCount;

public sealed class GetNewlyPublishedAssetCountQuery : SieveModel, IQueryRequest<int>
{
}
