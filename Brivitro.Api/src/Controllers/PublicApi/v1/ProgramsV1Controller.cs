/*
 * Exposes read and update endpoints for a single program, addressed by its integer id, under the
 * public v1 programs route. Each action turns the route id and any body or query input into a
 * MediatR query or command, awaits the handler with the request's cancellation token and converts
 * the result with ToActionResult, passing 200 OK. Beyond the injected mediator the controller
 * keeps no state, so the actions can be called in any order.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using MediatR;

using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Application.Features.Programs.Queries.GetSimpleProgram;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Programs.Queries.GetDetailedProgram;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Application.Features.Programs.Queries.GetProgramDomains;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Application.Features.Programs.Queries.GetProgramAreas;
using Brivitro.Application.Features.Programs.Queries.GetProgramGlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Application.Features.Programs.Queries.GetProgramParameters;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Application.Features.Programs.Commands.UpdateProgramTitle;
using Brivitro.Application.Features.Programs.Queries.GetProgramCustomFields;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Application.Features.Programs.Commands.PutProgramCustomFields;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// Authorize covers every action here, and ApiController makes a failed model binding, such as a
/// missing required body, return 400 before the action body runs.
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class ProgramsV1Controller: Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    /// <summary>
    /// Action templates are appended to this prefix, so GetDomains answers at
    /// public/v1/programs/{id}/domains.
    /// </summary>
    public const string ROUTE = "public/v1/programs";
    readonly IMediator mediator;

    public ProgramsV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// The {id} segment has no type constraint, so a request such as public/v1/programs/abc still
    /// matches, then fails to bind to int and is answered with 400 by ApiController.
    /// </summary>
    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleProgramResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> Get(int id, CancellationToken cancellationToken)
    {
        var response = await mediator.Send(new GetSimpleProgramQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    /// <summary>
    /// Takes the same id as Get but sends a separate GetDetailedProgramQuery, whose handler yields
    /// the DetailedProgramResponse declared below.
    /// </summary>
    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedProgramResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken)
    {
        var response = await mediator.Send(new GetDetailedProgramQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    /// <summary>
    /// With the defaulted token the method can be called directly without one, and
    /// CancellationToken.None is then used; under MVC the token is bound to the request's abort
    /// token.
    /// </summary>
    [HttpGet("{id}/domains")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDomains(int id, CancellationToken cancellationToken = default)
    {
        var response = await mediator.Send(new GetProgramDomainsQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken cancellationToken = default)
    {
        var response = await mediator.Send(new GetProgramAreasQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    [HttpGet("{id}/glossary-entries")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleGlossaryEntryResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetGlossaryEntries(int id, CancellationToken cancellationToken = default)
    {
        var response = await mediator.Send(new GetProgramGlossaryEntriesQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    /// <summary>
    /// Unlike the other collection endpoints, this one also takes filter input:
    /// ParametersQueryParameters is bound from the query string and marked Required, and it goes
    /// into one query together with the id.
    /// </summary>
    [HttpGet("{id}/parameters")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleParameterResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetParameters(int id, [FromQuery, Required] ParametersQueryParameters queryParameters, CancellationToken cancellationToken = default)
    {
        var query = new GetProgramParametersQuery(id, queryParameters);
        var response = await mediator.Send(query, cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    [HttpPost("{id}/title")]
    public async Task<IActionResult> PutTitle(int id, [FromBody, Required] UpdateTitleRequest updateTitleRequest, CancellationToken cancellationToken = default)
    {
        // Only the Title property of the body is forwarded, so the command does not depend on the
        // request type.
        var command = new UpdateProgramTitleCommand(id, updateTitleRequest.Title);
        var response = await mediator.Send(command, cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    [HttpGet("{id}/custom-fields")]
    [ProducesResponseType(typeof(CustomFieldCollection), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
    {
        var response = await mediator.Send(new GetProgramCustomFieldsQuery(id), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }

    /// <summary>
    /// The body uses the same CustomFieldCollection type that GetCustomFields returns, so a client
    /// can read the values, change them and post the collection back here.
    /// </summary>
    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(int id, [FromBody, Required] CustomFieldCollection customFieldCollection, CancellationToken cancellationToken = default)
    {
        var response = await mediator.Send(new PutProgramCustomFieldsCommand(id, customFieldCollection), cancellationToken);
        return response.ToActionResult(System.Net.HttpStatusCode.OK);
    }
}
