/*
 * Requests the rule list; inheriting SieveModel lets the request carry Sieve filter, sort and
 * paging parameters.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRules;

public sealed class GetDataQualityRulesQuery : SieveModel, IQueryRequest<CollectionResponse<DataQualityDefinition>>
{
}
