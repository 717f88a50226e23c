/*
 * Exposes two authorized GET endpoints that read data sets for documentation viewing or editing.
 * Each binds its query object from the query string, sends it through MediatR, and turns the
 * handler's result into an HTTP response with OK as the success status.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataSets.Queries.GetAllDataSets.GetAllDataSetsByDocumentationView;
using Brivitro.Application.Features.DataSets.Queries.GetAllDataSets.GetAllDataSetsByDocumentationEdit;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.DataSets;

[Authorize]
[ApiController]
[Route("api/data-sets")]
public class DataSetsController : ControllerBase
{
    /// <summary>
    /// Dispatches each query to its handler; it is supplied by dependency injection.
    /// </summary>
    private readonly IMediator _mediator;

    public DataSetsController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("all-by-documentation-view")]
    public async Task<IActionResult> GetAllDataSetsByDocumentationView([FromQuery] GetAllDataSetsByDocumentationViewQuery query, CancellationToken ct = default)
    {
        var result = await _mediator.Send(query, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Follows the same flow as the view endpoint; only the query type differs, and with it the
    /// handler that MediatR picks.
    /// </summary>
    [HttpGet("all-by-documentation-edit")]
    public async Task<IActionResult> GetAllDataSetsByDocumentationEdit([FromQuery] GetAllDataSetsByDocumentationEditQuery query, CancellationToken ct = default)
    {
        var result = await _mediator.Send(query, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
