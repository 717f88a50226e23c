/*
 * Exposes columns through version 1 of the public HTTP API in the same shape as the area
 * endpoints. Each action sends one MediatR query or command keyed by the route id, awaits it, and
 * converts the result with ToActionResult, using 200 OK as the success code. Reads cover the
 * simple, detailed, glossary-entry and custom-field views, while writes change the description,
 * the title or the custom-field values. The mediator is the only state.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Columns.Commands.PutColumnCustomFields;
using Brivitro.Application.Features.Columns.Commands.UpdateDescriptionCommand;
using Brivitro.Application.Features.Columns.Commands.UpdateTitleCommand;
using Brivitro.Application.Features.Columns.Queries.GetColumnCustomFields;
using Brivitro.Application.Features.Columns.Queries.GetColumnGlossaryEntries;
using Brivitro.Application.Features.Columns.Queries.GetDetailedColumn;
using Brivitro.Application.Features.Columns.Queries.GetSimpleColumn;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Requests;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.PublicApi.v1;

/// <summary>
/// Authorization applies to every action here. Under ApiController, an id that is not an integer
/// fails binding and returns 400 without reaching the mediator.
/// </summary>
[Authorize]
[ApiController]
[Route(ROUTE)]
public class ColumnsV1Controller : Brivitro.Api.Controllers.Api.Base.ControllerBase
{
	/// <summary>
	/// Route base for all actions; for column 7, the glossary endpoint is GET
	/// public/v1/columns/7/glossary-entries.
	/// </summary>
	public const string ROUTE = "public/v1/columns";


	private readonly IMediator _mediator;

	public ColumnsV1Controller(IMediator mediator)
	{
		_mediator = mediator;
	}

	[HttpGet("{id}")]
	[ProducesResponseType(typeof(SimpleColumnResponse), (int)HttpStatusCode.OK)]
	public async Task<IActionResult> Get(int id, CancellationToken cancellationToken = default)
	{
		var result = await _mediator.Send(new GetSimpleColumnQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}


	/// <summary>
	/// Returns detailed information about column.
	/// </summary>
	[HttpGet("{id}/detailed")]
	[ProducesResponseType(typeof(DetailedColumnResponse), (int)HttpStatusCode.OK)]
	public async Task<IActionResult> GetDetailed(int id, CancellationToken cancellationToken = default)
	{
		var result = await _mediator.Send(new GetDetailedColumnQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}


	/// <summary>
	/// Returns info.
	/// </summary>
	[ProducesResponseType(typeof(CollectionResponse<SimpleGlossaryEntryResponse>), (int)HttpStatusCode.OK)]
	[HttpGet("{id}/glossary-entries")]
	public async Task<IActionResult> GetGlossaryEntries(int id, CancellationToken cancellationToken = default)
	{
		// The declared CollectionResponse type is only metadata for API description; the actual
		// body is whatever the handler's result carries.
		var result = await _mediator.Send(new GetColumnGlossaryEntriesQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// Updates the description.
	/// </summary>
	[HttpPost("{id}/description")]
	public async Task<IActionResult> UpdateDescription(int id, [Required, FromBody] UpdateDescriptionRequest updateDescriptionRequest, CancellationToken cancellationToken = default)
	{
		// Only the Description string is forwarded, not the request object itself.
		var result = await _mediator.Send(new UpdateDescriptionCommand(id, updateDescriptionRequest.Description), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// Updates the title.
	/// </summary>
	[HttpPost("{id}/title")]
	public async Task<IActionResult> UpdateTitle(int id, [Required, FromBody] UpdateTitleRequest updateTitleRequest, CancellationToken cancellationToken = default)
	{
		// Unlike the area title endpoint, this body is marked Required and FromBody explicitly,
		// and only Title is forwarded.
		var result = await _mediator.Send(new UpdateColumnTitleCommand(id, updateTitleRequest.Title), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}


	/// <summary>
	/// Returns custom fields.
	/// </summary>
	[ProducesResponseType(typeof(CustomFieldCollection), (int)HttpStatusCode.OK)]
	[HttpGet("{id}/custom-fields")]
	public async Task<IActionResult> GetCustomFields(int id, CancellationToken cancellationToken = default)
	{
		var result = await _mediator.Send(new GetColumnCustomFieldsQuery(id), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// Update custom fields.
	/// </summary>
	[HttpPost("{id}/put-custom-field-values")]
	public async Task<IActionResult> PutCustomFieldValues(int id, [Required, FromBody] CustomFieldCollection customFieldCollection, CancellationToken cancellationToken = default)
	{
		// POST despite the put wording; the collection is passed unchanged, so the handler
		// receives exactly the client's bound JSON.
		var result = await _mediator.Send(new PutColumnCustomFieldsCommand(id, customFieldCollection), cancellationToken);

		return result.ToActionResult(HttpStatusCode.OK);
	}
}
