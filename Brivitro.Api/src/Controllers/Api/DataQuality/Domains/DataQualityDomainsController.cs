/*
 * Serves data quality figures for one domain under api/data-quality-domains, offering a current
 * summary and its history. Each action binds its request object from the query string and passes
 * it to MediatR, which routes it to the handler for that type. The result is mapped to an HTTP
 * response with 200 for success, and the class-level [Authorize] makes every route require an
 * authenticated caller.
 */
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDomainSummary;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDomainSummaryHistory;
using Brivitro.Persistence.Common.Errors;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.DataQuality.Domains;

[Authorize]
[ApiController]
[Route("api/data-quality-domains")]
public class DataQualityDomainsController : ControllerBase
{
    private readonly IMediator mediator;

    public DataQualityDomainsController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// Only a numeric domainId segment matches, so a request like
    /// api/data-quality-domains/x/summary is not routed here. The declared 400 and 404 responses
    /// are documentation metadata for error lists.
    /// </summary>
    [HttpGet("{domainId:int}/summary")]
    [ProducesResponseType(typeof(DataQualitySummary), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummary([FromQuery] GetDataQualityDomainSummaryQuery query, CancellationToken cancellationToken)
    {
        // MediatR resolves the handler from the request's type. The token follows the HTTP
        // request's lifetime, so a client disconnect can end the handler's work.
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The history route follows the same flow as the summary route; only the request type, and so
    /// the handler, changes.
    /// </summary>
    [HttpGet("{domainId:int}/summary-history")]
    [ProducesResponseType(typeof(DataQualitySummaryHistory), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualitySummaryHistory([FromQuery] GetDataQualityDomainSummaryHistoryQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
