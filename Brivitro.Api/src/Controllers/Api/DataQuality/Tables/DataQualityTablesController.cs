/*
 * Serves data quality figures for one table under api/data-quality-tables: a current summary and a
 * summary history. Each action binds a request object from the query string and dispatches it
 * through the injected MediatR mediator. The handler's result becomes an HTTP response with 200 as
 * the success status, and authentication is required on every route.
 */
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityTableSummary;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityTableSummaryHistory;
using Brivitro.Persistence.Common.Errors;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.DataQuality.Tables;

[Authorize]
[ApiController]
[Route("api/data-quality-tables")]
public class DataQualityTablesController : ControllerBase
{
    private readonly IMediator mediator;

    public DataQualityTablesController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// The int constraint on tableId keeps non-numeric segments from matching, so a path like
    /// api/data-quality-tables/t1/summary is not served by this action. The request object is bound
    /// from query-string parameters via [FromQuery].
    /// </summary>
    [HttpGet("{tableId:int}/summary")]
    [ProducesResponseType(typeof(DataQualitySummary), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummary([FromQuery] GetDataQualityTableSummaryQuery query, CancellationToken cancellationToken)
    {
        // The request goes to the handler registered for its type, along with the token that is
        // cancelled if the client aborts.
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Same flow as the summary action; only the request type, and therefore the selected handler,
    /// differs.
    /// </summary>
    [HttpGet("{tableId:int}/summary-history")]
    [ProducesResponseType(typeof(DataQualitySummaryHistory), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummaryHistory([FromQuery] GetDataQualityTableSummaryHistoryQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
