using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Domains.Commands.UpdateDomainTitle;
using Brivitro.Application.Features.Domains.Queries.GetDetailedDomain;
using Brivitro.Application.Features.Domains.Queries.GetDomainCustomFields;
using Brivitro.Application.Features.Domains.Queries.GetDomainLinkedObjects;
using Brivitro.Application.Features.Domains.Queries.GetDomainSimpleAreas;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomain;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Application.Features.Domains.Commands.PutDomainCustomFields;

namespace Brivitro.Api.Controllers.PublicApi.v1;

// Brivitro public API

/// <summary>
/// Domains
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class DomainsV1Controller : Brivitro.Api.Controllers.Api.Base.ControllerBase
{
    /// <summary>
    /// All routes below are relative to this prefix, so changing it moves every endpoint and breaks
    /// existing clients.
    /// </summary>
    public const string ROUTE = "public/v1/domains";

    /// <summary>
    /// Every action only builds a request object and forwards it here; validation, lookup and
    /// persistence happen in the handlers, not in this controller.
    /// </summary>
    private readonly IMediator _mediator;

    /// <summary>
    /// The mediator arrives through dependency injection, so the controller holds no state of its
    /// own beyond this reference.
    /// </summary>
    public DomainsV1Controller(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Retrieves simple Domain.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns><see cref="SimpleDomainResponse"/> containing basic Domain information.</returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}")]
    [ProducesResponseType(typeof(SimpleDomainResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
    {
        // The route parameter is bound as an int, so a non-numeric id is rejected during model
        // binding before this query is ever sent.
        var result = await _mediator.Send(new GetSimpleDomainQuery(id), cancellationToken);
        // The handler result is translated by ToActionResult; OK is the status used on success,
        // while failure statuses come from the result itself.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves detailed Domain.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// 
    /// <see cref="DetailedDomainResponse"/> containing detailed Domain information.
    /// Sample output:<br/>
    /// 
    ///     {
    ///         "areaCount": 0,
    ///         "customFieldCollection": [...],
    ///         "lastModifiedDateTimeUtc": "0001-01-01T00:00:00",
    ///         "id": 0,
    ///         "simpleTitle": {
    ///             "title": "example_domain_title",
    ///             "id": 0,
    ///             "typeId": 0
    ///         },
    ///         "simpleDescription": {
    ///             "description": "example_domain_description",
    ///             "id": 0,
    ///             "typeId": 0
    ///         },
    ///         "detailedDescription": {
    ///             "description": "example_domain_description",
    ///             "id": 0,
    ///             "typeId": 0
    ///         },
    ///         "workflowStatus": {
    ///             "id": 0,
    ///             "name": "example_workflow_status_name"
    ///         }
    ///     }
    /// 
    /// </returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}/detailed")]
    [ProducesResponseType(typeof(DetailedDomainResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
    {
        // Same id rule as the simple lookup; only the query type differs, which decides how much
        // of the Domain is loaded.
        var result = await _mediator.Send(new GetDetailedDomainQuery(id), cancellationToken);
        // Success maps to 200 with the detailed body described above.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves paginated collection of simple Domains.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <param name="queryParameters"><see cref="DomainQueryParameters"/> of all Domains.</param>
    /// <returns><see cref="SimpleDomainResponse"/> containing collection of simple Domains.</returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet]
    [ProducesResponseType(typeof(CollectionResponse<SimpleDomainResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetAll([FromQuery, Required] DomainQueryParameters queryParameters, CancellationToken cancellationToken = default)
    {
        // Query parameters are marked Required and bound from the query string; with
        // ApiController, a binding or validation failure returns 400 automatically before this
        // line runs.
        var result = await _mediator.Send(new GetSimpleDomainsQuery(queryParameters), cancellationToken);
        // The result carries a CollectionResponse, so paging details travel with the items rather
        // than in headers.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves simple Areas in specific Domain.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns><see cref="SimpleAreaResponse"/> containing collection of simple Areas.</returns>
    /// <response code="200">Success</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpGet("{id}/areas")]
    [ProducesResponseType(typeof(CollectionResponse<SimpleAreaResponse>), StatusCodes.Status200OK)]
    public async Task<IActionResult> GetAreas(int id, CancellationToken cancellationToken = default)
    {
        // Areas are not paged here, unlike the list and links endpoints; the whole collection for
        // the Domain comes back in one response.
        var result = await _mediator.Send(new GetDomainSimpleAreasQuery(id), cancellationToken);
        // An empty area list is still a success, not an error.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves paginated collection of <see cref="LinkedObjectResponse"/> for the specific <see cref="DetailedDomainResponse"/>.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="queryParameters"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// A collection of simple objects with type and related Domain information.<br/>
    /// Sample output:<br/>
    /// 
    ///     {
    ///         "collection": [
    ///             {
    ///                 "name": "example_data_source_name",
    ///                 "id": 0,
    ///                 "objectType": "data_source",
    ///                 "relatedDomain": {
    ///                     "adoRepositorySsoToken": "example_sso_token",
    ///                     "adoRepositoryUrl": "example_repo_url",
    ///                     "displayName": "example_display_name",
    ///                     "hasAdoAccess": true,
    ///                     "hasCivicAdoAccess": true,
    ///                     "id": 0,
    ///                     "imageId": "example_image_id",
    ///                     "modelCount": "modelCount",
    ///                     "name": "example_domain_name",
    ///                     "needsPublish": false,
    ///                     "parentId": 0,
    ///                     "publicDescription": "example_public_description",
    ///                     "requestedAccess": true,
    ///                     "requiresPublish": false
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
        // Both the Domain id and the filter parameters go into one query, so paging and filtering
        // are applied by the handler for this single Domain.
        var result = await _mediator.Send(new GetDomainLinkedObjectsQuery(id, queryParameters), cancellationToken);
        // Paging values shown in the sample, such as a page size of 25, come from the handler or
        // the parameter defaults, not from this controller.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Updates Domain title.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="updateTitleRequest">New Domain title</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success, no content</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpPost("{id}/title")]
    public async Task<IActionResult> PutTitle(
        int id
        , [FromBody, Required] UpdateTitleRequest updateTitleRequest
        , CancellationToken cancellationToken = default)
    {
        // Only the Title property of the request is passed on; any other fields in the body are
        // ignored. This is routed as POST even though the method is named PutTitle.
        var result = await _mediator.Send(new UpdateDomainTitleCommand(id, updateTitleRequest.Title), cancellationToken);
        // Reports 200 on success even though the documented response has no content.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Retrieves custom field values for specified Domain.
    /// </summary>
    /// <param name="id">Domain Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    /// <see cref="CustomFieldCollection"/> of all custom fields for specified Domain.<br/>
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
    ///                 "id": 1016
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
        // Returns every custom field defined for the Domain, including ones whose isSet is false,
        // as the sample shows.
        var result = await _mediator.Send(new GetDomainCustomFieldsQuery(id), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    ///  Puts custom field values to the specified Domain.<br/>
    ///  To remove custom field value, set IsSet to false.
    /// <code>
    ///     POST /public/v1/domains/1/put-custom-field-values
    ///     {
    ///         "fields": [
    ///             {
    ///                 "isSet": false,
    ///                 "value": "",
    ///                 "typeId": 1,
    ///                 "name": "example_custom_field_name",
    ///                 "humanReadableFieldName": "Example custom field",
    ///                 "id": 1016
    ///             }, ...
    ///         ]
    ///     }
    /// </code>
    /// </summary>
    /// <param name="id"></param>
    /// <param name="customFieldCollection">Custom field values to put.</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <response code="200">Success, no content</response>
    /// <response code="400"></response>
    /// <response code="401">Unauthorized</response>
    [HttpPost("{id}/put-custom-field-values")]
    public async Task<IActionResult> PutCustomFieldValues(
    int id
    , [FromBody, Required] CustomFieldCollection customFieldCollection
    , CancellationToken cancellationToken = default)
    {
        // The whole collection is handed to the handler as sent; a field with isSet false clears
        // its value rather than being skipped.
        var result = await _mediator.Send(new PutDomainCustomFieldsCommand(id, customFieldCollection), cancellationToken);
        // Success is reported as 200 with no body, matching the title update.
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
