/*
 * Carries the domain id, taken from the request route, for a request whose handler returns one
 * data quality summary for that domain.
 */
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDomainSummary
{
    public sealed class GetDataQualityDomainSummaryQuery : IQueryRequest<DataQualitySummary>
    {
        [FromRoute] public int DomainId { get; init; }
    }
}
