/*
 * Workflow status endpoints: they list the statuses available to a set of objects, list or count
 * the assets held in one status, assign statuses, and delete a status. Each action forwards its
 * bound input to one of four injected services and wraps the result in a 200 response, with no
 * logic of its own. Every action must pass the workflow license filter first, and deleting a
 * status also requires the admin filter.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.Application.Features.Workflows.Services;
using Brivitro.Persistence.Features.Workflows.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Api.Controllers.Api.Workflows;

/// <summary>
/// Derives from the project's Base.ControllerBase, not directly from the MVC ControllerBase.
/// </summary>
[ApiController]
[Authorize]
[Route("api/[controller]")]
public class WorkflowStatusesController : Base.ControllerBase
{
    /// <summary>
    /// Service for getting objects assigned to a statuses.
    /// </summary>
    private readonly IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService;
    /// <summary>
    /// Service for deleting statuses.
    /// </summary>
    private readonly IWorkflowStatusDeleteCommandService workflowStatusDeleteCommandService;

    /// <summary>
    /// Service for getting available workflow statuses.
    /// </summary>
    private readonly IWorkflowAvailableStatusQueryService workflowAvailableStatusQueryService;
    /// <summary>
    /// Service for assigning statuses to object in workflow category.
    /// </summary>
    private readonly IWorkflowStatusCommandAssigningService workflowStatusCommandAssigningService;


    public WorkflowStatusesController(IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService,
        IWorkflowStatusDeleteCommandService workflowStatusDeleteCommandService,
        IWorkflowAvailableStatusQueryService workflowAvailableStatusQueryService,
        IWorkflowStatusCommandAssigningService workflowStatusCommandAssigningService)
    {
        this.workflowAssetsInStatusQueryService = workflowAssetsInStatusQueryService;
        this.workflowStatusDeleteCommandService = workflowStatusDeleteCommandService;
        this.workflowAvailableStatusQueryService = workflowAvailableStatusQueryService;
        this.workflowStatusCommandAssigningService = workflowStatusCommandAssigningService;
    }

    /// <summary>
    /// Under ApiController, the Required and MinLength(1) checks reject a request with no objectIds
    /// with a 400 before this body runs, so the service always receives at least one id.
    /// objectSubtype carries no such check.
    /// </summary>
    [HttpGet("{objectType}/statuses")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    public async Task<ActionResult<IEnumerable<WorkflowStatusDTO>>> GetWorkflowStatuses([FromRoute][Required] string objectType, [FromQuery][Required][MinLength(1)] int[] objectIds, [FromQuery] string objectSubtype, CancellationToken ct = default)
    {
        // The argument order differs from the route: type, then subtype, then ids.
        var result = await workflowAvailableStatusQueryService.GetStatuses(objectType, objectSubtype, objectIds, ct);
        return this.Ok(result);
    }

    [HttpGet("{objectType}/status/{statusId}/assets")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    public async Task<ActionResult<IEnumerable<WorkflowAssetDTO>>> GetObjectsInWorkflowStatus([FromQuery] GetObjectsInWorkflowStatusRequest request, CancellationToken ct = default)
    {
        var result = await workflowAssetsInStatusQueryService.GetAssets(request, ct);
        return this.Ok(result);
    }

    /// <summary>
    /// Takes the same request shape as the asset list, so a client can send identical query
    /// parameters to get the total.
    /// </summary>
    [HttpGet("{objectType}/status/{statusId}/assets/count")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    public async Task<ActionResult<int>> GetObjectsInWorkflowStatusCount([FromQuery] GetObjectsInWorkflowStatusRequest request, CancellationToken ct = default)
    {
        var result = await workflowAssetsInStatusQueryService.GetAssetsCount(request, ct);
        return this.Ok(result);
    }

    /// <summary>
    /// Unlike the other actions, this one does not pass the request's cancellation token to the
    /// service.
    /// </summary>
    [HttpPost("status")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    public async Task<ActionResult<SetStatusCommandResponse>> SetStatuses([FromForm][Required] SetStatusCommand command)
    {
        // The service's response object is returned as the body, so the caller can read the
        // outcome of the assignment.
        var response = await this.workflowStatusCommandAssigningService.SetStatuses(command);
        return this.Ok(response);
    }

    /// <summary>
    /// Both the license filter and the admin filter are resolved from DI, and both must pass before
    /// the delete runs.
    /// </summary>
    [HttpPost("delete-status")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<ActionResult<DeleteStatusCommand>> DeleteStatus([FromForm] DeleteStatusCommand deleteStatusCommand, CancellationToken ct = default) 
    {
        await workflowStatusDeleteCommandService.DeleteStatus(deleteStatusCommand, ct);
        // An empty 200 signals that the delete call finished.
        return this.Ok();
    }
}
