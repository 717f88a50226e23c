using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Repository.Services.Features.Metadata.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Api.Controllers.Api.Metadata;

/// <summary>
/// Unlike the other controllers this one has no ApiController attribute, so invalid model state,
/// such as a negative id failing the Range check, is not turned into an automatic 400 response.
/// </summary>
[Authorize]
[Route("api/[controller]")]
public class MetadataController : ControllerBase
{
	private readonly IMetadataService metadataService;

	public MetadataController(IMetadataService metadataService)
    {
		this.metadataService = metadataService;
	}

	/// <summary>
	/// Gets metadata like description and settings (license) for database object.
	/// </summary>
	/// <param name="id"></param>
	/// <param name="objectClass">Class from database_objects_meta table, from "value" column in "options" table with option id = 51.</param>
	/// <param name="ct"></param>
	/// <response code="200">Returns object metadata</response>
	[ServiceFilter(typeof(DocumentationViewPermissionAttribute))]
	[HttpGet]
	public virtual async Task<IActionResult> Get([FromQuery][Range(0, int.MaxValue)] int id, [FromQuery] string objectClass, CancellationToken ct = default)
	{
		// The id and objectClass pair is passed through unchanged; objectClass is not checked
		// here, so a null or unknown class reaches the service.
		var result = await metadataService.Get(id, objectClass, ct);

		return Ok(result);
	}


}
