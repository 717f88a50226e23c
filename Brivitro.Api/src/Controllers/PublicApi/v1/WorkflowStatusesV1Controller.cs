/*
 * Lists workflow statuses for authenticated callers at GET public/v1/workflow-statuses by sending
 * a parameterless MediatR query through the injected mediator, passing the request's cancellation
 * token on, and converting the result with ToActionResult, with 200 as the success status.
 */
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowStatuses;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.WorkflowStatuses;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using ControllerBase = Brivitro.Api.Controllers.Api.Base.ControllerBase;

namespace Brivitro.Api.Controllers.PublicApi.v1;

[Authorize]
[ApiController]
[Route(ROUTE)]
public class WorkflowStatusesV1Controller : ControllerBase
{
    /// <summary>
    /// The Route attribute reads this constant, so changing it moves the endpoint.
    /// </summary>
    public const string ROUTE = "public/v1/workflow-statuses";
    private readonly IMediator mediator;

    public WorkflowStatusesV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    [HttpGet]
    [ProducesResponseType(typeof(CollectionResponse<WorkflowStatusResponse>), 200)]
    public async Task<IActionResult> GetAll(CancellationToken cancellationToken = default)
    {
        // The query takes no arguments, so nothing from the request narrows which statuses are
        // returned.
        var result = await mediator.Send(new GetWorkflowStatusesQuery(), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
