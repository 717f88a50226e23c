/*
 * Workflow administration endpoints. Reading the workflow list, one workflow's settings and the
 * category types goes through the workflow settings service behind license and admin filters, and
 * each returns a plain 200. Adding, updating, deleting and retargeting workflows, reading the
 * default workflow and counting assets per status are built as MediatR requests. These are sent
 * through the mediator and turned into an HTTP response by the ToActionResult extension, with 200
 * given as the success code.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Commands.AddWorkflow;
using Brivitro.Application.Features.Workflows.Commands.ChangeWorkflowForType;
using Brivitro.Application.Features.Workflows.Commands.DeleteWorkflow;
using Brivitro.Application.Features.Workflows.Commands.UpdateWorkflow;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace Brivitro.Api.Controllers.Api.Workflows;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class WorkflowsController : ControllerBase
{
    /// <summary>
    /// Service for getting settings of a workflows.
    /// </summary>
    private readonly IWorkflowSettingsService workflowSettingsService;
    /// <summary>
    /// Dispatches command and query objects to their handlers. Every mediator result is passed
    /// through ToActionResult rather than Ok.
    /// </summary>
    private readonly IMediator mediator;

    public WorkflowsController(IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService,
        IWorkflowStatusesUpdateService workflowStatusesUpdateService, 
        IWorkflowSettingsService workflowSettingsService,
        IMediator mediator)
    {
        this.workflowSettingsService = workflowSettingsService;
        this.mediator = mediator;
    }

    /// <summary>
    /// Only the class-level Authorize guards this action; no license or admin filter applies.
    /// </summary>
    [HttpGet("{workflowCategory}/assets-in-status-with-count")]
    public async Task<IActionResult> GetAssetsInStatusCount([FromRoute][Required] StewardHubRootNodesEnum.StewardHubRootNodes workflowCategory, [FromQuery] bool forceCacheRefresh = false, CancellationToken ct = default)
    {
        // forceCacheRefresh defaults to false and is handed to the query unchanged, together with
        // the root-node category taken from the route.
        var query = new GetAssetsInStatusCountQuery(workflowCategory, forceCacheRefresh);

        var result = await mediator.Send(query, ct);

        // The generic argument names the payload type expected inside the result: a
        // RefreshableCollectionResponse of GetAssetsInStatusCountResponse items.
        return result.ToActionResult<RefreshableCollectionResponse <GetAssetsInStatusCountResponse>>(HttpStatusCode.OK);
    }

    /// <summary>
    /// The three settings-service endpoints each require both the workflow license filter and the
    /// admin filter, each resolved from DI.
    /// </summary>
    [HttpGet("workflows-list")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<ActionResult<IEnumerable<WorkflowDTO>>> GetWorkflowsList(CancellationToken ct = default)
    {
        var result = await this.workflowSettingsService.GetWorkflowsList(ct);
        return Ok(result);
    }

    /// <summary>
    /// workflowId is bound from the route with no route constraint, so a non-numeric segment fails
    /// model binding and ApiController answers 400.
    /// </summary>
    [HttpGet("workflow-settings/{workflowId}")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<ActionResult<WorkflowSettingsDTO>> GetWorkflowSettings([FromRoute] int workflowId, CancellationToken ct = default)
    {
        var result = await this.workflowSettingsService.GetWorkflowSettings(workflowId, ct);
        return Ok(result);
    }

    [HttpGet("workflows-category-types")]
    [ServiceFilter(typeof(WorkflowLicenseAttribute))]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<ActionResult<WorkflowSettingsDTO>> GetWorkflowsCategoryType(CancellationToken ct = default)
    {
        var result = await this.workflowSettingsService.GetWorkflowsCategoryType(ct);
        return Ok(result);
    }

    /// <summary>
    /// The mutating mediator endpoints from here on carry only the class-level Authorize, and each
    /// binds its command from form fields.
    /// </summary>
    [HttpPost("update-workflow")]
    public async Task<IActionResult> UpdateWorkflows([FromForm][Required] UpdateWorkflowCommand command, CancellationToken ct = default)
    {
        var result = await mediator.Send(command, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpPost("add-workflow")]
    public async Task<IActionResult> AddWorkflow([FromForm][Required] AddWorkflowCommand command, CancellationToken ct = default)
    {
        var result = await mediator.Send(command, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// No form body is read here; the id comes from the route and is wrapped into a
    /// DeleteWorkflowCommand.
    /// </summary>
    [HttpPost("delete-workflow/{workflowId}")]
    public async Task<IActionResult> DeleteWorkflow(int workflowId, CancellationToken ct = default)
    {
        var command = new DeleteWorkflowCommand(workflowId);
        var result = await mediator.Send(command, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// ProducesResponseType documents the 200 payload for API description tools and does not change
    /// what is returned.
    /// </summary>
    [HttpGet("default-workflow")]
    [ProducesResponseType(typeof(WorkflowSettingsDTO), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDefaultWorkflow(CancellationToken ct = default)
    {
        var query = new GetDefaultWorkflowQuery();
        var result = await mediator.Send(query, ct);
        return result.ToActionResult<WorkflowSettingsDTO>(HttpStatusCode.OK);
    }

    /// <summary>
    /// As with update and add, the form-bound command goes to the mediator unchanged.
    /// </summary>
    [HttpPost("change-workflow-for-type")]
    public async Task<IActionResult> ChangeWorkflowForType([FromForm][Required] ChangeWorkflowForTypeCommand command, CancellationToken ct = default)
    {
        var result = await mediator.Send(command, ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
