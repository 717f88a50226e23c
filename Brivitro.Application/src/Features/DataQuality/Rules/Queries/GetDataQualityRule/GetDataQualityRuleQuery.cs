/*
 * Carries the rule id, bound from the route, for a mediator query that returns one detailed data
 * quality rule.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRule;
public sealed class GetDataQualityRuleQuery : IQueryRequest<DataQualityDetailedRule>
{
    [FromRoute] public int RuleId { get; init; }
}
