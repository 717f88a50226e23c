/*
 * Accepts OpenLineage run events posted to the public v1 lineage route, wraps each body in a
 * CreateOpenLineageRunEventCommand, sends it through MediatR and converts the outcome with
 * ToActionResult, passing 201 Created.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using MediatR;

using Brivitro.Public.Models.Public.v1.Features.OpenLineage;
using Brivitro.Application.Features.OpenLineage.Commands.CreateOpenLineageRunEventCommand;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// The class-level Authorize attribute applies to every action, so unauthenticated calls are
/// stopped by the authorization filter before this action runs.
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class OpenLineageV1Controller: Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    public const string ROUTE = "public/v1/lineage";
    readonly IMediator mediator;

    public OpenLineageV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    [HttpPost]
    [ProducesResponseType(typeof(CreateOpenLineageEventResponse), StatusCodes.Status201Created)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), StatusCodes.Status400BadRequest)]
    public async Task<IActionResult> CreateOpenLineageRunEvent([FromBody] EventData eventData, CancellationToken cancellationToken)
    {
        // The request's cancellation token goes to the handler so that an aborted call can stop
        // its work.
        var response = await mediator.Send(new CreateOpenLineageRunEventCommand(eventData), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.Created);
    }
}
