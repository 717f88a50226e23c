/*
 * Exposes read-only dashboard endpoints under api/dashboards for authenticated callers. Four
 * actions bind a query object from the route or query string and hand it to MediatR. They convert
 * the returned result into a response with 200 as the success status. The two user-activity
 * actions instead pass a timeframe selection to the dashboards query service and write only the
 * result's Value into the body. Each of those two also runs a filter resolved from dependency
 * injection.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.DocumentationEditPermission.Object;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Dashboards.Interfaces;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboardGuid.GetDashboardTabsByGuid;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboards;
using Brivitro.Application.Features.Dashboards.Queries.GetLinkedDashboards;
using Brivitro.Persistence.Features.Dashboards.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ControllerBase = Brivitro.Api.Controllers.Api.Base.ControllerBase;

namespace Brivitro.Api.Controllers.Api.Dashboards;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public sealed class DashboardsController : ControllerBase
{
    /// <summary>
    /// Query service used only by the active-users and top-users actions; every other action goes
    /// through the mediator.
    /// </summary>
    private IDashboardsQueryService _dashboardsQueryService;
    private IMediator _mediator;

    public DashboardsController(
        IDashboardsQueryService dashboardsQueryService,
        IMediator mediator)
    {
        _dashboardsQueryService = dashboardsQueryService;
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<IActionResult> GetDashboards(
        [FromQuery] GetDashboardsQuery getDashboardsQuery,
        CancellationToken cancellationToken = default)
    {
        // The query's properties are bound from the query string, and the handler's result is
        // mapped with 200 as the status used on success.
        var result = await _mediator.Send(getDashboardsQuery, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The literal guid segment gives this route three segments, so it never collides with the
    /// two-segment {dashboardId}/tabs route below; route values fill the query's properties by
    /// name.
    /// </summary>
    [HttpGet("guid/{guid}/tabs")]
    public async Task<IActionResult> GetDashboardTabsByCode(
        [FromRoute] GetDashboardTabsByGuidQuery getDashboardPagesQuery,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(getDashboardPagesQuery, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This query type is written fully qualified, unlike the tabs-by-guid query above, which comes
    /// in through a using directive.
    /// </summary>
    [HttpGet("{dashboardId}/tabs")]
    public async Task<IActionResult> GetDashboardTabsById(
        [FromRoute] Application.Features.Dashboards.Queries.GetDashboardTabsById.GetDashboardTabsByIdQuery getDashboardPagesQuery,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(getDashboardPagesQuery, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("linked")]
    public async Task<IActionResult> GetLinkedDashboards(
        [FromQuery] GetLinkedDashboardsQuery getLinkedDashboardsQuery,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(getLinkedDashboardsQuery, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// ServiceFilter resolves AddContainerPermissionAttribute from the DI container, so that type
    /// must be registered there for the route to work.
    /// </summary>
    [ServiceFilter(typeof(AddContainerPermissionAttribute))]
    [HttpGet("active-users")]
    public async Task<IActionResult> GetActiveUsers(
        [FromQuery] DashboardTimeframeSelection dashboardTimeframeSelection,
        CancellationToken ct = default)
    {
        var result = await _dashboardsQueryService.GetActiveUsersAsync(dashboardTimeframeSelection, ct);
        // Only Value is written, with a fixed 200; this result does not pass through
        // ToActionResult as the mediator-backed actions do.
        return Ok(result.Value);
    }

    /// <summary>
    /// Same shape as active-users, but guarded by AdminAttribute rather than the container
    /// permission filter.
    /// </summary>
    [ServiceFilter(typeof(AdminAttribute))]
    [HttpGet("top-users")]
    public async Task<IActionResult> GetTopUsers(
        [FromQuery] DashboardTimeframeSelection dashboardTimeframeSelection,
        CancellationToken ct = default)
    {
        var result = await _dashboardsQueryService.GetTopUsersAsync(dashboardTimeframeSelection, ct);
        return Ok(result.Value);
    }
}
