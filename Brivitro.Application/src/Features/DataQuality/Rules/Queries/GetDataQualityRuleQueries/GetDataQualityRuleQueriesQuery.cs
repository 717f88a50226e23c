/*
 * Carries the inputs of a query that returns a GetDataQualityRuleQueriesResponse for one rule
 * applied to one object: the rule's instance parameters, a failed-rows limit, the failed-row
 * columns to return and to sort by, a filter, a definition type and a NullIsError flag.
 */
using System.Collections.Generic;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries
{
    public sealed class GetDataQualityRuleQueriesQuery : IQueryRequest<GetDataQualityRuleQueriesResponse>
    {
        public int RuleId { get; init; }
        public int ObjectId { get; init; }
        public string ObjectType { get; init; }
        public IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
        public int FailedRowsLimit { get; init; }
        public FailedRowDataFields FailedRowsColumnsIds { get; init; }
        public FailedRowDataFields FailedRowsColumnsAdditional { get; init; }
        public FailedRowSortFields OrderByColumns { get; init; }
        public string Filter { get; init; }
        public string DefinitionType { get; init; }
        public bool NullIsError { get; init; }
    }
}
