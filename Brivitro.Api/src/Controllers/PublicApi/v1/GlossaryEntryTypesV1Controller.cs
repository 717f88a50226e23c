/*
 * Lists glossary entry types over an authorized GET route: the one action sends a query with no
 * arguments through the injected mediator and turns the result into an HTTP response.
 */
using Brivitro.Application.Features.GlossaryEntryTypes.Queries.GetGlossaryEntryTypes;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Microsoft.AspNetCore.Authorization;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// Glossary Entry Types
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class GlossaryEntryTypesV1Controller : ControllerBase
{
    /// <summary>
    /// The GET action has no template of its own, so it answers at exactly this path.
    /// </summary>
    public const string ROUTE = "public/v1/glossary-entry-types";
    private readonly IMediator mediator;

    public GlossaryEntryTypesV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// Retrieves Glossary Entry Types.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns><see cref="GlossaryEntryTypeResponse"/> containing Glossary Entry Types.</returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet]
    [ProducesResponseType(typeof(CollectionResponse<GlossaryEntryTypeResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetTypes(CancellationToken cancellationToken = default)
    {
        // The token is passed on so that an aborted request can stop the handler's work.
        var result = await mediator.Send(new GetGlossaryEntryTypesQuery(), cancellationToken);
        // On success the response is 200 OK; how a failed result maps to a status is decided by
        // ToActionResult.
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
