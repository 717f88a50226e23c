/*
 * Exposes two authenticated read endpoints for a single data-quality area: its current summary and
 * its summary history. Each action hands its bound query object to MediatR, which dispatches it to
 * the matching handler. The returned Result is turned into the HTTP response by ToActionResult.
 * The injected mediator is the only state, and no call order between the actions is needed.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityAreaSummary;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityAreaSummaryHistory;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.DataQuality.Areas;

[Authorize]
[ApiController]
[Route("api/data-quality-areas")]
public class DataQualityAreasController : ControllerBase
{
    /// <summary>
    /// This is the only dependency, and every request goes through it, so the controller does no
    /// data access itself.
    /// </summary>
    private readonly IMediator _mediator;

    public DataQualityAreasController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The int constraint means a path such as api/data-quality-areas/abc/summary matches no route
    /// and never reaches this action. The query object is filled from route values.
    /// </summary>
    [HttpGet("{areaId:int}/summary")]
    [ProducesResponseType(typeof(DataQualitySummary), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummary([FromRoute] GetDataQualityAreaSummaryQuery query, CancellationToken cancellationToken)
    {
        Result<DataQualitySummary> getDataQualitySummaryResult = await _mediator.Send(query, cancellationToken);

        // OK is passed as the success status; the 400 and 404 error lists declared above describe
        // the failure bodies.
        return getDataQualitySummaryResult.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{areaId:int}/summary-history")]
    [ProducesResponseType(typeof(DataQualitySummaryHistory), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummaryHistory([FromQuery] GetDataQualityAreaSummaryHistoryQuery query, CancellationToken cancellationToken)
    {
        Result<DataQualitySummaryHistory> result = await _mediator.Send(query, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
}
