/*
 * Exposes report reads and two report updates over HTTP under the public v1 reports route, and
 * only authenticated callers can reach them. Each action takes the report id from the URL and
 * wraps it, with any bound query or body data, in a MediatR query or command. It sends that
 * through the injected mediator with the request's cancellation token and turns the returned
 * result into an HTTP response. Most actions leave that last step to the ToActionResult extension
 * with 200 as the success status, but the domains action maps the result itself. The controller
 * holds no state beyond the mediator, so its actions can be called in any order.
 */
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Reports.Commands.PutReportCustomFields;
using Brivitro.Application.Features.Reports.Commands.UpdateReportTitle;
using Brivitro.Application.Features.Reports.Queries.GetDetailedReport;
using Brivitro.Application.Features.Reports.Queries.GetReportAreas;
using Brivitro.Application.Features.Reports.Queries.GetReportColumns;
using Brivitro.Application.Features.Reports.Queries.GetReportCustomFields;
using Brivitro.Application.Features.Reports.Queries.GetReportDomains;
using Brivitro.Application.Features.Reports.Queries.GetReportGlossaryEntries;
using Brivitro.Application.Features.Reports.Queries.GetReportParameters;
using Brivitro.Application.Features.Reports.Queries.GetSimpleReport;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Net;
using ControllerBase = Brivitro.Api.Controllers.Api.Base.ControllerBase;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// Because of [ApiController], the framework answers invalid model state with a 400 before the
/// action body runs. Examples are a missing required query or body object, or an id segment that is
/// not an integer.
/// </summary>
[ApiController]
[Authorize]
[Route(ROUTE)]
public class ReportsV1Controller : ControllerBase
{
    /// <summary>
    /// Injected once through the constructor and shared by every action; the controller keeps no
    /// other state.
    /// </summary>
    private readonly IMediator mediator;
    /// <summary>
    /// The Route attribute reads this constant, so changing it moves every action's URL; for
    /// example, Get is served at GET public/v1/reports/{id}.
    /// </summary>
    public const string ROUTE = "public/v1/reports";

    public ReportsV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleReportResponse), 200)]
    public async Task<IActionResult> Get(int id, CancellationToken ct = default)
    {
        // The token is passed on so that a cancelled request can stop the handler's work.
        var result = await mediator.Send(new GetSimpleReportQuery(id), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedReportResponse), 200)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken ct = default)
    {
        var result = await mediator.Send(new GetDetailedReportQuery(id), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/domains")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), 200)]
    public async Task<IActionResult> GetDomains(int id, CancellationToken ct = default)
    {
        var result = await mediator.Send(new GetReportDomainsQuery(id), ct);
        // This action maps the result by hand: any failure becomes a 400 with the error list as
        // the body, whatever the error was, and success returns the value with a 200.
        return result.IsFailure
            ? BadRequest(result.Errors)
            : Ok(result.Value);
    }

    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), 200)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken ct = default)
    {
        var result = await mediator.Send(new GetReportAreasQuery(id), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/glossary-entries")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleGlossaryEntryResponse>), 200)]
    public async Task<IActionResult> GetGlossaryEntries(int id, CancellationToken ct = default)
    {
        var result = await mediator.Send(new GetReportGlossaryEntriesQuery(id), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/parameters")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleParameterResponse>), 200)]
    public async Task<IActionResult> GetParameters(int id, [Required][FromQuery] ParametersQueryParameters queryParameters, CancellationToken ct = default)
    {
        // The bound query object is passed into the query as it stands, so the handler interprets
        // whatever options it carries, not this action.
        var result = await mediator.Send(new GetReportParametersQuery(id, queryParameters), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/columns")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleColumnResponse>), 200)]
    public async Task<IActionResult> GetColumns(int id, [Required][FromQuery] ColumnsQueryParameters columnsQueryParameters, CancellationToken ct = default)
    {
        var result = await mediator.Send(new GetReportColumnsQuery(id, columnsQueryParameters), ct);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Bound to POST despite the method name, so clients must send a POST to {id}/title with the
    /// request in the body.
    /// </summary>
    [HttpPost("{id}/title")]
    public async Task<IActionResult> PutTitle(int id, [Required][FromBody] UpdateTitleRequest updateTitleRequest, CancellationToken cancellationToken = default)
    {
        // Only the Title member of the body reaches the command; nothing else in the request
        // object is read here.
        var result = await mediator.Send(new UpdateReportTitleCommand(id, updateTitleRequest.Title), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("{id}/custom-fields")]
    [ProducesResponseType(typeof(CustomFieldCollection), 200)]
    public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetReportCustomFieldsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(int id, [Required][FromBody] CustomFieldCollection customFieldCollection, CancellationToken cancellationToken = default)
    {
        // The whole bound collection goes to the command, and the handler decides how its values
        // are matched to fields or checked.
        var result = await mediator.Send(new PutReportCustomFieldsCommand(id, customFieldCollection), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
