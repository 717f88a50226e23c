/*
 * Exposes badge definition management as thin HTTP endpoints. Each action binds or builds a
 * MediatR request, sends it with the caller's cancellation token, and turns the returned Result
 * into an HTTP response through ToActionResult. Reads are GETs. Every change (add, edit, delete,
 * reorder) is a POST with the command in the body, and all actions require an authenticated
 * caller.
 */
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Badges.Commands.AddBadge;
using Brivitro.Application.Features.Badges.Commands.ChangeBadgeOrder;
using Brivitro.Application.Features.Badges.Commands.DeleteBadge;
using Brivitro.Application.Features.Badges.Commands.EditBadge;
using Brivitro.Application.Features.Badges.Queries.GetAllDefinitions;
using Brivitro.Application.Features.Badges.Queries.GetAllDefinitionsWithLinkCount;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Badges;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class BadgesDefinitionsController : Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    /// <summary>
    /// The request handlers that MediatR resolves do all the work; this controller holds no state
    /// besides the mediator.
    /// </summary>
    private IMediator mediator;

    public BadgesDefinitionsController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// All properties of GetAllDefinitionsQuery are bound from the URL query string, not from a
    /// body.
    /// </summary>
    [HttpGet("all")]
    public async Task<IActionResult> GetDefinitions([FromQuery] GetAllDefinitionsQuery query,
        CancellationToken cancellationToken = default)
    {
        Result<Public.Models.Public.v1.Common.CollectionResponse<BadgeDefinitionDTO>> result =
            await mediator.Send(query, cancellationToken);
        return result.ToActionResult();
    }

    [HttpGet("all-with-link-count")]
    [ProducesResponseType(typeof(BadgeDefinitionWithCountDTO[]), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetAllDefinitions(CancellationToken cancellationToken = default)
    {
        // This query takes no input, so it is created here rather than bound from the request.
        var query = new GetAllDefinitionsWithLinkCountQuery();
        Result<BadgeDefinitionWithCountDTO[]> result =
            await mediator.Send(query, cancellationToken);
        return result.ToActionResult();
    }

    /// <summary>
    /// ProducesResponseType only describes the response for API documentation. The status actually
    /// sent is chosen by ToActionResult from the Result.
    /// </summary>
    [HttpPost("add")]
    [ProducesResponseType(typeof(void), StatusCodes.Status201Created)]
    public async Task<IActionResult> AddDefinition([FromBody] AddBadgeCommand addBadgeCommand,
        CancellationToken cancellationToken = default)
    {
        Result result =
            await mediator.Send(addBadgeCommand, cancellationToken);
        return result.ToActionResult();
    }

    [HttpPost("edit")]
    [ProducesResponseType(typeof(void), StatusCodes.Status200OK)]
    public async Task<IActionResult> EditDefinition([FromBody] EditBadgeCommand editBadgeCommand,
        CancellationToken cancellationToken = default)
    {
        Result result =
            await mediator.Send(editBadgeCommand, cancellationToken);
        return result.ToActionResult();
    }

    [HttpPost("delete")]
    [ProducesResponseType(typeof(void), StatusCodes.Status200OK)]
    public async Task<IActionResult> DeleteDefinition([FromBody] DeleteBadgeCommand command,
        CancellationToken cancellationToken = default)
    {
        // Delete, like edit and reorder, uses POST with a JSON body instead of HTTP DELETE, so
        // clients must send the full command object.
        Result result =
            await mediator.Send(command, cancellationToken);
        return result.ToActionResult();
    }

    [HttpPost("change-order")]
    [ProducesResponseType(typeof(void), StatusCodes.Status200OK)]
    public async Task<IActionResult> ChangeOrder([FromBody] ChangeBadgeOrderCommand command,
        CancellationToken cancellationToken = default)
    {
        // The new ordering is carried entirely by the command. This action passes it through
        // unchanged and reports the handler's Result.
        Result result =
            await mediator.Send(command, cancellationToken);
        return result.ToActionResult();
    }
}
