/*
 * Serves data quality figures for one database under api/data-quality-databases: a current summary
 * and a summary history. Both actions bind a request object from the query string and send it
 * through the injected MediatR mediator to its handler. They then convert the handler's result
 * into an HTTP response whose success status is 200, and every route requires an authenticated
 * caller.
 */
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDatabaseSummary;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDatabaseSummaryHistory;
using Brivitro.Persistence.Common.Errors;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.DataQuality.Databases;

[Authorize]
[ApiController]
[Route("api/data-quality-databases")]
public class DataQualityDatabasesController : ControllerBase
{
    private readonly IMediator mediator;

    public DataQualityDatabasesController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// The int constraint on databaseId means a path such as abc/summary matches no route here and
    /// never reaches the action. The request object itself is bound with [FromQuery], from
    /// query-string parameters.
    /// </summary>
    [HttpGet("{databaseId:int}/summary")]
    [ProducesResponseType(typeof(DataQualitySummary), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummary([FromQuery] GetDataQualityDatabaseSummaryQuery query, CancellationToken cancellationToken)
    {
        // The cancellation token is aborted with the client's request and passed on, so the
        // handler can stop its work early.
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Binding and dispatch match the summary action; only the request type differs, and with it
    /// the handler MediatR selects.
    /// </summary>
    [HttpGet("{databaseId:int}/summary-history")]
    [ProducesResponseType(typeof(DataQualitySummaryHistory), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummaryHistory([FromQuery] GetDataQualityDatabaseSummaryHistoryQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
