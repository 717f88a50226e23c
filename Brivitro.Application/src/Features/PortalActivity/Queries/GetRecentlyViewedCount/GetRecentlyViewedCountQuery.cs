/*
 * Query returning an int count of recently viewed items, with Sieve fields inherited.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewedCount;

public sealed class GetRecentlyViewedCountQuery : SieveModel, IQueryRequest<int>;
