/*
 * Lets authorized callers read the warehouse refresh interval and trigger a refresh of the
 * warehouse tables. Both actions build a parameterless MediatR request, send it, and map the
 * result to an HTTP response with OK as the success status.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataWarehouse.Commands.RefreshDataWarehouseTables;
using Brivitro.Application.Features.DataWarehouse.Queries.GetRefreshWarehouseIntervalInSeconds;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.DataWarehouse;

[Authorize]
[ApiController]
[Route("api/data-warehouse")]
public class DataWarehouseController : Controller
{
    private readonly IMediator _mediator;

    public DataWarehouseController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The reply body is declared as an int holding the interval in seconds.
    /// </summary>
    [HttpGet("refresh/interval")]
    [ProducesResponseType(typeof(int), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetRefreshIntervalInSeconds()
    {
        var query = new GetRefreshWarehouseIntervalInSecondsQuery();
        var result = await _mediator.Send(query);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpPost("refresh")]
    public async Task<IActionResult> Refresh(CancellationToken cancellationToken)
    {
        var command = new RefreshDataWarehouseTablesCommand();
        // The request's cancellation token is forwarded so the refresh handler can see an aborted
        // call.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
}
