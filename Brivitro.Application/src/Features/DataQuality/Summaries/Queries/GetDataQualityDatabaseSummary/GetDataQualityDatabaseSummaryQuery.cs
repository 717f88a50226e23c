/*
 * Carries the database id, taken from the request route, for a request whose handler returns one
 * data quality summary for that database.
 */
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDatabaseSummary
{
    public sealed class GetDataQualityDatabaseSummaryQuery : IQueryRequest<DataQualitySummary>
    {
        [FromRoute] public int DatabaseId { get; init; }
    }
}
