/*
 * Carries the area id, taken from the request route, for a request whose handler returns one data
 * quality summary for that area.
 */
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityAreaSummary
{
    public sealed class GetDataQualityAreaSummaryQuery : IQueryRequest<DataQualitySummary>
    {
        [FromRoute] public int AreaId { get; init; }
    }
}
