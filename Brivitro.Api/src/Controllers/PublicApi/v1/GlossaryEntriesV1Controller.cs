using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetDetailedGlossaryEntry;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetSimpleGlossaryEntry;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryDomains;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryAreas;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryLinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Application.Features.GlossaryEntries.Services.Commands.UpdateGlossaryEntryTitle;
using Brivitro.Application.Features.GlossaryEntries.Services.Commands.PutGlossaryEntryCustomFields;
using Brivitro.Application.Features.GlossaryEntries.Services.Commands.AddGlossaryEntryCommand;
using Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryCustomFields;

namespace Brivitro.Api.Controllers.PublicApi.v1;

// Brivitro public API

/// <summary>
/// Glossary Entries
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class GlossaryEntriesV1Controller : Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    /// <summary>
    /// Prefix for all glossary entry routes; clients build URLs such as the put-custom-field-values
    /// example from it.
    /// </summary>
    public const string ROUTE = "public/v1/glossary-entries";

    /// <summary>
    /// As with Domains, actions only forward requests here and keep no logic of their own.
    /// </summary>
    private readonly IMediator _mediator;

    public GlossaryEntriesV1Controller(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Retrieves simple Glossary Entry.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns><see cref="SimpleGlossaryEntryResponse"/> containing basic Glossary Entry information.</returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleGlossaryEntryResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
    {
        // A non-numeric id fails model binding and yields 400 before the query is sent.
        var result = await _mediator.Send(new GetSimpleGlossaryEntryQuery(id), cancellationToken);
        // Status codes other than 200 come from the result returned by the handler.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves detailed Glossary Entry.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// 
    /// <see cref="DetailedGlossaryEntryResponse"/> containing detailed Glossary Entry information.
    /// Sample output:<br/>
    /// 
    ///     {
    ///         "lastModifiedDateTimeUtc": "2025-07-30T13:05:31.727",
    ///         "id": 521,
    ///         "simpleTitle": {
    ///             "title": "Example integer Title",
    ///             "id": 4485,
    ///             "typeId": 51
    ///         },
    ///         "simpleDescription": {
    ///             "description": "Example integer Description",
    ///             "id": 4486,
    ///             "typeId": 52
    ///         },
    ///         "detailedDescription": {
    ///             "description": "Example integer Description",
    ///             "id": 4486,
    ///             "typeId": 52
    ///         },
    ///         "simpleAbbreviation": {
    ///             "title": "EG",
    ///             "id": 4488,
    ///             "typeId": 220
    ///         },
    ///         "simpleAlternateAbbreviation": {
    ///             "title": "EGA",
    ///             "id": 4489,
    ///             "typeId": 221
    ///         },
    ///         "customFieldCollection": [...],
    ///         "type": {
    ///             "id": 51, 
    ///             "name": "section",
    ///             "displayName": "Section"
    ///         },
    ///         "workflowStatus": {
    ///             "id": 1,
    ///             "name": "Draft"
    ///         }
    ///     }
    /// 
    /// </returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedGlossaryEntryResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
    {
        // The detailed view adds abbreviations and the entry type on top of the simple fields, as
        // the sample shows.
        var result = await _mediator.Send(new GetDetailedGlossaryEntryQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves Domains of the specific <see cref="DetailedGlossaryEntryResponse"/>.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}/domains")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDomains(int id, CancellationToken cancellationToken = default)
    {
        // This list has no query parameters, so all Domains of the entry come back at once.
        var result = await _mediator.Send(new GetGlossaryEntryDomainsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves Areas of the specific <see cref="DetailedGlossaryEntryResponse"/>.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken cancellationToken = default)
    {
        // Like the Domain list above, this returns the full unpaged set.
        var result = await _mediator.Send(new GetGlossaryEntryAreasQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves objects linked to the specific <see cref="DetailedGlossaryEntryResponse"/> (e.g., terms, tables, views).
    /// Each item includes type, ID, name, and source information.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="queryParameters"><see cref="LinkedObjectsQueryParameters"/> allow to filter based on:
    /// <para><see cref="LinkedObjectsQueryParameters.ObjectTypes"/> of linked object.</para>
    /// <para><see cref="LinkedObjectsQueryParameters.RelationTypes"/> of linked object.</para>
    /// </param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// A collection of simple objects with type and related Domain information.<br/>
    /// Sample output:<br/>
    /// 
    ///     {
    ///         "collection": [
    ///             {
    ///                 "id": 64,
    ///                 "objectType": "table",
    ///                 "name": "big_int",
    ///                 "relationType": "Link",
    ///                 "relatedDomain": {
    ///                     "adoRepositorySsoToken": "adoRepositorySsoToken",
    ///                     "adoRepositoryUrl": "adoRepositoryUrl",
    ///                     "displayName": "Source Dem Base",
    ///                     "hasAdoAccess": true,
    ///                     "hasCivicAdoAccess": true,
    ///                     "id": 45,
    ///                     "imageId": "basic-dbms-postgresql",
    ///                     "modelCount": "modelCount",
    ///                     "name": "dem_base",
    ///                     "needsPublish": false,
    ///                     "parentId": 35,
    ///                     "publicDescription": "publicDescription",
    ///                     "requestedAccess": true,
    ///                     "requiresPublish": true
    ///                 }
    ///             }
    ///         ],
    ///         "pagination": {
    ///             "pageNumber": 0,
    ///             "pageSize": 25,
    ///             "totalCount": 0,
    ///             "totalPages": 0
    ///         },
    ///         "sorting": null
    ///     }
    /// </returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [ProducesResponseType(typeof(CollectionResponse<LinkedObjectResponse>), StatusCodes.Status200OK)]
    [HttpGet("{id}/links")]
    public async Task<IActionResult> GetLinks(int id, [FromQuery, Required] LinkedObjectsQueryParameters queryParameters, CancellationToken cancellationToken = default)
    {
        // ObjectTypes and RelationTypes in the parameters narrow the result; the handler applies
        // them together with paging.
        var result = await _mediator.Send(new GetGlossaryEntryLinkedObjectsQuery(id, queryParameters), cancellationToken);
        // An entry with no links still yields 200 with an empty collection and its pagination
        // block.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Updates Glossary Entry title.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="updateTitleRequest">New Glossary Entry title</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success, no content</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpPost("{id}/title")]
    public async Task<IActionResult> UpdateTitle(
        int id
        , [FromBody, Required] UpdateTitleRequest updateTitleRequest
        , CancellationToken cancellationToken = default)
    {
        // Only Title is forwarded; the route id chooses which entry is changed.
        var result = await _mediator.Send(new UpdateGlossaryEntryTitleCommand(id, updateTitleRequest.Title), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Adds Glossary Entry which can be assigned to objects.
    /// </summary>
    /// <param name="addGlossaryEntryCommand">New Glossary Entry to add</param>
    /// <param name="cancellationToken"></param>
    /// <returns><see cref="int"/> returns Id of created Glossary Entry.</returns>
    /// <response code="201">Created</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpPost]
    public async Task<IActionResult> Create([FromBody, Required] AddGlossaryEntryCommand addGlossaryEntryCommand
        , CancellationToken cancellationToken = default)
    {
        // The request body is the command itself and is sent as is, so its shape is also the
        // public contract of this endpoint; renaming its properties changes the API.
        var result = await _mediator.Send(addGlossaryEntryCommand, cancellationToken);
        // Success is reported as 201 Created carrying the new entry id, not as 200.
        return result.ToActionResult(HttpStatusCode.Created);
    }

    /// <summary>
    /// Retrieves custom field values for specified Glossary Entry.
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// <see cref="CustomFieldCollection"/> of all customfields for specified Glossary Entry.<br/>
    /// Sample output:<br/>
    /// 
    ///     {
    ///         "fields": [
    ///             {
    ///                 "isSet": false,
    ///                 "value": "example_value",
    ///                 "typeId": 1,
    ///                 "name": "example_custom_field_name",
    ///                 "humanReadableFieldName": "Example custom field",
    ///                 "id": 3592
    ///             }, ...
    ///         ]
    ///     }
    /// </returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [ProducesResponseType(typeof(CustomFieldCollection), StatusCodes.Status200OK)]
    [HttpGet("{id}/custom-fields")]
    public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
    {
        // Unset fields are included in the response with isSet false.
        var result = await _mediator.Send(new GetGlossaryEntryCustomFieldsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Puts custom field values to the specified Glossary Entry.
    /// To remove custom field value, set IsSet to false.
    /// <code>
    ///     POST /public/v1/glossary-entries/521/put-custom-field-values
    ///     {
    ///         "fields": [
    ///             {
    ///                 "isSet": false,
    ///                 "value": "",
    ///                 "typeId": 133,
    ///                 "name": "custom_bool1",
    ///                 "humanReadableFieldName": "custom_bool1",
    ///                 "id": 3592
    ///             }
    ///         ]
    ///     }
    /// </code>
    /// </summary>
    /// <param name="id">Glossary Entry Id</param>
    /// <param name="customFieldCollection">Custom field values to put.</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success, no content</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(
    int id,
    [FromBody, Required] CustomFieldCollection customFieldCollection,
    CancellationToken cancellationToken = default)
    {
        // A field sent with isSet false clears that value for the entry.
        var result = await _mediator.Send(new PutGlossaryEntryCustomFieldsCommand(id, customFieldCollection), cancellationToken);
        // Reports 200 with no content on success.
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
