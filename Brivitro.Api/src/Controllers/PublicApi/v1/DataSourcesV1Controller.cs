/*
 * Exposes data sources over version 1 of the public HTTP API by turning each request into a
 * MediatR query or command. Every action follows the same path: bind the route id and any
 * query-string or body model, build a request object, send it through the injected IMediator with
 * the request's cancellation token, and pass the handler's result to ToActionResult with OK as the
 * status code. The controller keeps no state beyond the mediator, so its actions are independent
 * and can be called in any order.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Net;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSource;
using Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.DataSources;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDataSets;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimplePrograms;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleReports;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDomains;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleAreas;
using Brivitro.Application.Features.DataSources.Commands.UpdateDataSourceTitle;
using Brivitro.Application.Features.DataSources.Queries.GetDetailedDataSource;
using Brivitro.Application.Features.DataSources.Queries.GetDataSourceCustomFields;
using Brivitro.Application.Features.DataSources.Commands.PutDataSourceCustomFields;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.DataSets;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.Programs;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// The route constant and the class-level Authorize attribute apply to every action, so each
/// endpoint sits under public/v1/data-sources and requires an authenticated caller.
/// </summary>
[Route(ROUTE)]
[ApiController]
[Authorize]
public class DataSourcesV1Controller : Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    /// <summary>
    /// Public so other code can refer to the base path; changing it moves every endpoint in this
    /// controller.
    /// </summary>
    public const string ROUTE = "public/v1/data-sources";

    /// <summary>
    /// This is the only dependency, and every action delegates through it, so the real behaviour
    /// lives in the handler registered for each query or command type.
    /// </summary>
    private readonly IMediator _mediator;

    public DataSourcesV1Controller(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The {id} template has no type constraint, so a segment such as abc fails int binding, and
    /// under ApiController the invalid model state yields an automatic 400 before the action body
    /// runs.
    /// </summary>
    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleDataSourceResponse), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
    {
        // ASP.NET Core binds the token to the request's abort signal, and forwarding it lets the
        // handler stop work when the client disconnects.
        var result = await _mediator.Send(new GetSimpleDataSourceQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    /// <summary>
    /// This takes the same id as Get but sends a separate query, whose declared response is
    /// DetailedDataSourceResponse rather than the simple form.
    /// </summary>
    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedDataSourceResponse), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDetailedDataSourceQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This overload has no template, so it answers the bare collection route while the other Get
    /// needs an id segment, and the two never compete for one URL. Query-string values bind into
    /// DataSourceQueryParameters, which goes to the handler whole.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDataSourceResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> Get([Required] [FromQuery] DataSourceQueryParameters queryParameters,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetSimpleDataSourcesQuery(queryParameters), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    /// <summary>
    /// For child collections of one data source, the route id and the query-string filters travel
    /// together in a single query object.
    /// </summary>
    [HttpGet("{id}/data-sets")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDataSetResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetSimpleDataSets(int id, [Required] [FromQuery] DataSetsQueryParameters queryParameters,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceSimpleDataSetsQuery(id, queryParameters), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    [HttpGet("{id}/programs")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleProgramResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetPrograms(int id, [Required] [FromQuery] ProgramsQueryParameters queryParameters,
            CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceSimpleProgramsQuery(id, queryParameters), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    [HttpGet("{id}/reports")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleReportResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetReports(int id, [Required] [FromQuery] ReportsQueryParameters queryParameters,
        CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceSimpleReportsQuery(id, queryParameters), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    /// <summary>
    /// Unlike data sets, programs and reports, domains and areas take no query parameters, so their
    /// handlers receive only the id.
    /// </summary>
    [HttpGet("{id}/domains")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetDomains(int id, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceSimpleDomainsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceSimpleAreasQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This action answers POST. Only the Title property of the body reaches the command, so any
    /// other member of UpdateTitleRequest has no effect here.
    /// </summary>
    [HttpPost("{id}/title")]
    public async Task<IActionResult> PutTitle(int id, [Required] [FromBody] UpdateTitleRequest updateTitleRequest, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new UpdateDataSourceTitleCommand(id, updateTitleRequest.Title), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This returns the same CustomFieldCollection type that PutCustomFieldValues accepts, so a
    /// client can read the values, edit them and post the same shape back.
    /// </summary>
    [HttpGet("{id}/custom-fields")]
    [ProducesResponseType(typeof(CustomFieldCollection), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new GetDataSourceCustomFieldsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The whole body collection is passed to the command with the id, and whether values are
    /// merged or replaced is decided by its handler.
    /// </summary>
    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(int id, [Required][FromBody] CustomFieldCollection customFieldCollection, CancellationToken cancellationToken = default)
    {
        var result = await _mediator.Send(new PutDataSourceCustomFieldsCommand(id, customFieldCollection), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
