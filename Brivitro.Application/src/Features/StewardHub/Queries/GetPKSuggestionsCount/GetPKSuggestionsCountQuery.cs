/*
 * Query counting primary-key suggestions; it takes Sieve options and returns an int.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;

public sealed class GetPKSuggestionsCountQuery : SieveModel, IQueryRequest<int>
{
}
