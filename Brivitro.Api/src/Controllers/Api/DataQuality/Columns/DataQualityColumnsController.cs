/*
 * Exposes two authenticated read endpoints for a single data-quality column: its current summary
 * and its summary history. Each action passes its query object to MediatR, which dispatches it to
 * the matching handler. The handler's Result is converted into the HTTP response by
 * ToActionResult. The controller keeps no state besides the injected mediator.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityColumnSummary;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityColumnSummaryHistory;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.DataQuality.Columns;

[Authorize]
[ApiController]
[Route("api/data-quality-columns")]
public class DataQualityColumnsController : ControllerBase
{
    private readonly IMediator _mediator;

    public DataQualityColumnsController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The {columnId:int} segment must be an integer for the route to match. The query object,
    /// however, is bound with FromQuery, so its values come from the query string.
    /// </summary>
    [HttpGet("{columnId:int}/summary")]
    [ProducesResponseType(typeof(DataQualitySummary), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummary([FromQuery] GetDataQualityColumnSummaryQuery query, CancellationToken cancellationToken)
    {
        // Send passes the request's cancellation token to the handler, so work on an aborted
        // request can be stopped.
        Result<DataQualitySummary> getDataQualitySummaryResult = await _mediator.Send(query, cancellationToken);

        return getDataQualitySummaryResult.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{columnId:int}/summary-history")]
    [ProducesResponseType(typeof(DataQualitySummaryHistory), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummaryHistory([FromQuery] GetDataQualityColumnSummaryHistoryQuery query, CancellationToken cancellationToken)
    {
        // This follows the same flow as the summary action: the handler returns a Result, and
        // ToActionResult maps it to a response, with OK as the success status.
        Result<DataQualitySummaryHistory> result = await _mediator.Send(query, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    
}
