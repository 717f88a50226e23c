/*
 * Exposes areas through version 1 of the public HTTP API. Each action wraps the route id, plus any
 * body or query data, in one MediatR query or command. It awaits the handler and converts the
 * returned result with ToActionResult, passing 200 OK as the success code. The injected mediator
 * is the controller's only state, so actions share nothing between calls and need no call order.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Areas.Commands.PutAreaCustomFields;
using Brivitro.Application.Features.Areas.Commands.UpdateAreaTitle;
using Brivitro.Application.Features.Areas.Queries.GetAreaCustomFields;
using Brivitro.Application.Features.Areas.Queries.GetAreaLinks;
using Brivitro.Application.Features.Areas.Queries.GetDetailedArea;
using Brivitro.Application.Features.Areas.Queries.GetSimpleArea;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// Applied at class level, so every action here requires authorization. Under ApiController, a
/// non-integer id or a failed validation gets an automatic 400 before the action body runs.
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class AreasV1Controller : ControllerBase
{
	/// <summary>
	/// Base path read by the Route attribute, so changing it moves all six endpoints; for id 5, Get
	/// answers GET public/v1/areas/5.
	/// </summary>
	public const string ROUTE = "public/v1/areas";

	private readonly IMediator _mediator;

	public AreasV1Controller(IMediator mediator)
	{
		_mediator = mediator;
	}

	[HttpGet("{id}")]
	[ProducesResponseType(typeof(SimpleAreaResponse), (int)HttpStatusCode.OK)]
	public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
	{
		// MVC binds the cancellation token to the request-aborted token, so a dropped client
		// connection can cancel the handler's work.
		var result = await _mediator.Send(new GetSimpleAreaQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}



	/// <summary>
	/// Returns detailed information about area.
	/// </summary>
	[HttpGet("{id}/detailed")]
	[ProducesResponseType(typeof(DetailedAreaResponse), (int)HttpStatusCode.OK)]
	public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
	{
		var result = await _mediator.Send(new GetDetailedAreaQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}


	/// <summary>
	/// Returns object's links.
	/// </summary>
	[ProducesResponseType(typeof(CollectionResponse<LinkedObjectResponse>), (int)HttpStatusCode.OK)]
	[HttpGet("{id}/links")]
	public async Task<IActionResult> GetLinks(int id,
		[FromQuery, Required] LinkedObjectsQueryParameters queryParameters,
		CancellationToken cancellationToken = default)
	{
		// The route id and the query-string parameters travel together in one query object.
		var result = await _mediator.Send(new GetAreaLinksQuery(id, queryParameters), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// Updates the title.
	/// </summary>
	[HttpPost("{id}/title")]
	public async Task<IActionResult> UpdateTitle(int id, UpdateTitleRequest updateTitleRequest, CancellationToken cancellationToken = default)
	{
		// Only the Title string reaches the command. The request parameter has no FromBody
		// attribute, yet ApiController infers body binding for this complex type.
		var result = await _mediator.Send(new UpdateAreaTitleCommand(id, updateTitleRequest.Title), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}


	/// <summary>
	/// Returns custom fields.
	/// </summary>
	[ProducesResponseType(typeof(CustomFieldCollection), (int)HttpStatusCode.OK)]
	[HttpGet("{id}/custom-fields")]
	public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
	{
		var result = await _mediator.Send(new GetAreaCustomFieldsQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// Update custom fields.
	/// </summary>
	[HttpPost("{id}/put-custom-field-values")]
	public async Task<IActionResult> PutCustomFieldValues(int id, [Required, FromBody] CustomFieldCollection customFieldCollection, CancellationToken cancellationToken = default)
	{
		// This is a POST despite the put wording in the path, and the whole collection is
		// forwarded to the command unchanged.
		var result = await _mediator.Send(new PutAreaCustomFieldsCommand(id, customFieldCollection), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}
}
