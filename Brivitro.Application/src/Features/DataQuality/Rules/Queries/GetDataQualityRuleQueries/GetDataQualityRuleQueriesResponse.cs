/*
 * Holds the rule query, its raw form and the failed-rows query.
 */
namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;

public record GetDataQualityRuleQueriesResponse(
    string RuleInstanceQuery,
    string RawRuleInstanceQuery,
    string FailedRowsInstanceQuery);
