/*
 * Exposes one authenticated GET endpoint that lists all custom fields. It sends a parameterless
 * GetAllCustomFieldsQuery through the mediator and hands the outcome to ToActionResult, with 200
 * as the success status.
 */
using System.Net;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.CustomFields.Queries.GetAllCustomFields;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.PublicApi.v1;

[Authorize]
[ApiController]
[Route(ROUTE)]
public class CustomFieldsV1Controller : ControllerBase
{
    /// <summary>
    /// The Route attribute reads this constant, so editing it changes the public URL of the
    /// endpoint.
    /// </summary>
    public const string ROUTE = "public/v1/custom-fields";

    private readonly IMediator mediator;
    
    public CustomFieldsV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }
    
    [HttpGet]
    [ProducesResponseType(typeof(CollectionResponse<CustomFieldResponse>), 200)]
    public async Task<IActionResult> GetAll(CancellationToken cancellationToken = default)
    {
        // The request's cancellation token is passed through so an aborted call can reach the
        // handler.
        var result = await mediator.Send(new GetAllCustomFieldsQuery(), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
