/*
 * Serves authenticated public endpoints for a single data set, identified by the integer id in the
 * route. They read its summary, detailed view, domains, areas, glossary entries, columns and
 * custom fields, and update its title and custom field values. Each action wraps the id and any
 * request data in a query or command, sends it through the mediator and turns the returned result
 * into an HTTP response. Five read actions map errors themselves with the same switch. The other
 * four pass the result to ToActionResult with 200 as the success status.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataSets.Commands.PutDataSetCustomFields;
using Brivitro.Application.Features.DataSets.Commands.UpdateDataSetTitle;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Application.Features.DataSets.Queries.GetDataSetAreas;
using Brivitro.Application.Features.DataSets.Queries.GetDataSetColumns;
using Brivitro.Application.Features.DataSets.Queries.GetDataSetCustomFields;
using Brivitro.Application.Features.DataSets.Queries.GetDataSetDomains;
using Brivitro.Application.Features.DataSets.Queries.GetDataSetGlossaryEntries;
using Brivitro.Application.Features.DataSets.Queries.GetDetailedDataSet;
using Brivitro.Application.Features.DataSets.Queries.GetSimpleDataSet;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// The attribute sits on the class, so it covers every action here; none opts out.
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class DataSetsV1Controller : Api.Base.ControllerBase
{
    /// <summary>
    /// Every action's route is relative to this prefix; for example, GET
    /// public/v1/data-sets/5/areas reaches GetAreas with id 5.
    /// </summary>
    public const string ROUTE = "public/v1/data-sets";

    /// <summary>
    /// Set only in the constructor; every action sends its request through it.
    /// </summary>
    private IMediator mediator;

    public DataSetsV1Controller(IMediator mediator)
    {
        this.mediator = mediator;
    }

    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleDataSetResponse), 200)]
    public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetSimpleDataSetQuery(id), cancellationToken);

        // Arms are tested in order. A result whose Errors contain DataSetErrors.notFound gives 404
        // with the errors, even though it is also a failure. Any other failure gives 400 with the
        // errors, and success gives 200 with the value. Placing the guard arm below IsFailure:
        // true would turn every not-found into a 400.
        return result switch
        {
            _ when result.Errors.Contains(DataSetErrors.notFound) => NotFound(result.Errors),
            { IsFailure: true } => BadRequest(result.Errors),
            { IsFailure: false } => Ok(result.Value)
        };
    }
    
    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedDataSetResponse), 200)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDetailedDataSetQuery(id), cancellationToken);

        // Same order as in Get: not-found first, then other failures, then 200.
        return result switch
        {
            _ when result.Errors.Contains(DataSetErrors.notFound) => NotFound(result.Errors),
            { IsFailure: true } => BadRequest(result.Errors),
            { IsFailure: false } => Ok(result.Value)
        };
    }

    [HttpGet("{id}/domains")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), 200)]
    public async Task<IActionResult> GetDomains(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDataSetDomainsQuery(id), cancellationToken);
        
        // Same not-found, failure, success mapping as in Get.
        return result switch
        {
            _ when result.Errors.Contains(DataSetErrors.notFound) => NotFound(result.Errors),
            { IsFailure: true } => BadRequest(result.Errors),
            { IsFailure: false } => Ok(result.Value)
        };
    }
    
    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), 200)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDataSetAreasQuery(id), cancellationToken);
        
        // Same not-found, failure, success mapping as in Get.
        return result switch
        {
            _ when result.Errors.Contains(DataSetErrors.notFound) => NotFound(result.Errors),
            { IsFailure: true } => BadRequest(result.Errors),
            { IsFailure: false } => Ok(result.Value)
        };
    }

    [HttpGet("{id}/glossary-entries")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleGlossaryEntryResponse>), 200)]
    public async Task<IActionResult> GetGlossaryEntries(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDataSetGlossaryEntriesQuery(id), cancellationToken);
        
        // Same not-found, failure, success mapping as in Get.
        return result switch
        {
            _ when result.Errors.Contains(DataSetErrors.notFound) => NotFound(result.Errors),
            { IsFailure: true } => BadRequest(result.Errors),
            { IsFailure: false } => Ok(result.Value)
        };
    }

    [HttpGet("{id}/columns")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleColumnResponse>), 200)]
    public async Task<IActionResult> GetColumns(int id, [Required, FromQuery] ColumnsQueryParameters columnsQueryParameters,
        CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDataSetColumnsQuery(id, columnsQueryParameters), cancellationToken);

        // Unlike the read actions above, status mapping for failures is left entirely to
        // ToActionResult, including any not-found case.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// POST on a title sub-route. Only the Title property of the body reaches the command.
    /// </summary>
    [HttpPost("{id}/title")]
    public async Task<IActionResult> UpdateTitle(int id,[Required, FromBody] UpdateTitleRequest updateTitleRequest,
        CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new UpdateDataSetTitleCommand(id, updateTitleRequest.Title), cancellationToken);
                
        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    [HttpGet("{id}/custom-fields")]
    [ProducesResponseType(typeof(CustomFieldCollection), 200)]
    public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetDataSetCustomFieldsQuery(id), cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    
    /// <summary>
    /// POST despite the put wording in the route. The body is a CustomFieldCollection, the type
    /// GetCustomFields declares as its response, and it is passed whole to the command.
    /// </summary>
    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(int id,[Required, FromBody] CustomFieldCollection customFieldCollection,
        CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new PutDataSetCustomFieldsCommand(id, customFieldCollection), cancellationToken);
                
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
