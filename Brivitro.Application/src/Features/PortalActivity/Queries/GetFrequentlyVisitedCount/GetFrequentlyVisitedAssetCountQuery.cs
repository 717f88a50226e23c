/*
 * Count request for frequently visited assets, taking only inherited Sieve fields.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisitedCount;

public sealed class GetFrequentlyVisitedAssetCountQuery : SieveModel, IQueryRequest<int>
{
}
