/*
 * Serves database documentation endpoints under api/databases, mostly reads scoped to one database
 * id. Grid and data-quality listings go through MediatR, and their results are converted with
 * ToActionResult. The remaining actions call IDatabasesService through the Service property and
 * return its output with Ok. Each action that takes an {id} carries one of two service filters,
 * DatabaseViewPermissionAttribute or DatabaseViewableAttribute, resolved from dependency
 * injection. Several listings pair with a /count action that takes the same Sieve model type, so a
 * client can request a page and a total with identical filters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.Database;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataSources.Queries.GetDatabaseGrid;
using Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQuality;
using Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQualityCount;
using Brivitro.Persistence.Common;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using ControllerBase = Brivitro.Api.Controllers.Api.Base.ControllerBase;

namespace Brivitro.Api.Controllers.Api.Database;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public sealed class DatabasesController : BaseDatabasesController
{
	/// <summary>
	/// Serves the grid and data-quality queries; all other actions call Service instead.
	/// </summary>
	private readonly IMediator mediator;

	/// <summary>
	/// Only the databases and write services go to the base constructor; the schema-updates,
	/// permissions read and permissions write services are stored in inherited fields assigned
	/// below.
	/// </summary>
	public DatabasesController(
		IDatabasesService databasesService,
		IPermissionsWriteService permissionsWriteService,
		IDatabasesWriteService databasesWriteService,
		IPermissionsReadService permissionsReadService,
		IDatabaseSchemaUpdatesService databaseSchemaUpdatesService,
		IMediator mediator)
		: base(databasesService, databasesWriteService)
	{
		this.mediator = mediator;
		this.schemaUpdatesService = databaseSchemaUpdatesService;
		this.permissionsService = permissionsReadService;
		this.permissionsWriteService = permissionsWriteService;
	}

	/// <summary>
	/// Re-types the base class's Service with as, so it yields null rather than throwing if the
	/// stored object is not an IDatabasesService; every Service call below depends on it being one.
	/// </summary>
	private IDatabasesService Service => base.Service as IDatabasesService;

	/// <summary>
	/// The requested column names travel in the JSON body, so this read is a POST; the paging and
	/// filter model still comes from the query string, and with [ApiController] a missing required
	/// input gives a 400 before the body runs.
	/// </summary>
	[HttpPost("dataGrid")]
	public async Task<IActionResult> GetDataGrid(
		[FromQuery][Required] CustomSieveModel sieveModel,
		[FromBody][Required] List<string> columns,
		CancellationToken ct = default)
	{
		// Both inputs are wrapped into one GetDatabaseGridQuery, and the handler's result is
		// mapped with 200 as the success status.
		Result<GetDatabaseGridQueryResponse> result = await mediator.Send(new GetDatabaseGridQuery(columns, sieveModel), ct);
		return result.ToActionResult(HttpStatusCode.OK);
	}

	[HttpGet("dataGrid/count")]
	public async Task<IActionResult> GetDataGridCount(
		[FromQuery][Required] CustomSieveModel customSieveModel,
		CancellationToken ct = default)
	{
		// Takes the same CustomSieveModel type as the dataGrid action, so a client can send
		// identical filters to both and get the row total.
		int result = await Service.GetDataGridRowCount(customSieveModel, ct);
		return Ok(result);
	}

	[HttpGet("dataGridStatistics")]
	public async Task<IActionResult> GetDataGridStatistics(CancellationToken ct = default)
	{
		// Takes no id or filter, only the cancellation token.
		IEnumerable<DatabaseGridStatisticsDTO> result = await Service.GetDataGridStatistics(ct);
		return Ok(result);
	}

	[HttpGet("data-quality-databases")]
	public async Task<IActionResult> GetDataQualityDatabases(GetSimpleDataSourcesWithPermissionForDataQualityQuery query, CancellationToken ct = default)
	{
		Result<CollectionResponse<GetSimpleDataSourcesWithPermissionsResponse>> result = await mediator.Send(query, ct);
		return result.ToActionResult(HttpStatusCode.OK);
	}

	[HttpGet("data-quality-databases/count")]
	public async Task<IActionResult> GetDataQualityDatabaseCount(GetSimpleDataSourcesWithPermissionsForDataQualityCountQuery query, CancellationToken ct = default)
	{
		Result<int> result = await mediator.Send(query, ct);
		return result.ToActionResult(HttpStatusCode.OK);
	}

	/// <summary>
	/// [Range(0, int.MaxValue)] makes a negative id fail model validation, which [ApiController]
	/// turns into a 400 without running the action.
	/// </summary>
	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[ProducesResponseType(typeof(DatabaseDTO), 200)]
	[HttpGet("{id}")]
	public async Task<IActionResult> Get([Range(0, int.MaxValue)] int id, CancellationToken ct)
	{
		DatabaseDTO result = await Service.GetObject(id, ct);
		// The full object goes out through the base's OkWithSanitization, whereas the page-data
		// action below returns its DTO with plain Ok.
		return OkWithSanitization(result);
	}

	/// <summary>
	/// Guarded by DatabaseViewableAttribute, a different filter from the view-permission one on
	/// Get, though both actions return a DatabaseDTO.
	/// </summary>
	[ServiceFilter(typeof(DatabaseViewableAttribute))]
	[ProducesResponseType(typeof(DatabaseDTO), 200)]
	[HttpGet("{id}/page")]
	public async Task<IActionResult> GetPageData([Range(0, int.MaxValue)] int id, CancellationToken ct)
	{
		DatabaseDTO result = await Service.GetPageData(id, ct);
		return Ok(result);
	}

	[ServiceFilter(typeof(DatabaseViewableAttribute))]
	[ProducesResponseType(typeof(IEnumerable<Repository.Services.Features.LinkedAssets.DTO.ObjectLinkDTO>), 200)]
	[HttpGet("{id}/available-types")]
	public async Task<IActionResult> GetAvailableTypes([Range(0, int.MaxValue)] int id, CancellationToken ct)
	{
		var result = await Service.GetAvailableTypes(id, ct);
		return Ok(result);
	}

	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO>), 200)]
	[HttpGet("{id}/diagram-data")]
	public async Task<IActionResult> GetDiagramData(
		[Range(0, int.MaxValue)] int id,
		[FromQuery] string objectClass,
		[FromQuery] OffsetLimitFilterParameters<Repository.Services.Features.DatabaseObjects.Tables.TableFiltersEnum.TableFilters> parameters = null,
		CancellationToken ct = default)
	{
		// Maps the objectClass string to a nullable object type; a string StringToType does not
		// recognise comes back null, and the caller receives 400 with the text Not supported
		// objectType: 'thatString'.
		var typeObjectClass = SharedObjectTypeEnum.StringToType(objectClass);

		if (typeObjectClass == null)
		{
			return BadRequest($"Not supported objectType: '{objectClass}'");
		}

		// Past the null check, Value is always present; parameters may still be null, since null
		// is its declared default.
		CollectionDTO<Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO> result = await Service.GetDiagramData(id, typeObjectClass.Value, parameters, ct);
		return Ok(result);
	}

	/// <summary>
	/// Like the other {id} routes, this one carries the view-permission filter.
	/// </summary>
	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO>), 200)]
	[HttpGet("{id}/objects-with-database")]
	public async Task<IActionResult> GetObjectsWithDatabase([Range(0, int.MaxValue)] int id, CancellationToken ct)
	{
		// Only the id reaches the service; this route accepts no paging or filter parameters.
		CollectionDTO<Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO> result = await Service.GetObjectsWithDatabase(id, ct);
		return Ok(result);
	}

	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.DatabaseObjects.Procedures.DTO.ProcedureEntityDTO>), 200)]
	[HttpGet("procedure-entities")]
	public async Task<IActionResult> GetProcedures(
		[FromQuery][Required] SieveModel sieveModel,
		CancellationToken ct = default)
	{
		// Procedure listings take no database id and no service filter; only the Sieve model is
		// passed to the service.
		CollectionDTO<Repository.Services.Features.DatabaseObjects.Procedures.DTO.ProcedureEntityDTO> result = await Service.GetProcedureEntities(sieveModel, ct);
		return Ok(result);
	}

	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.DatabaseObjects.Procedures.DTO.ProcedureEntityDTO>), 200)]
	[HttpGet("procedure-entities/count")]
	public async Task<IActionResult> GetProcedureCount(
		[FromQuery][Required] SieveModel sieveModel,
		CancellationToken ct = default)
	{
		// Pairs with procedure-entities and takes the same SieveModel, so a count and a page can
		// share one set of filters.
		int result = await Service.GetProcedureEntitiesCount(sieveModel, ct);
		return Ok(result);
	}

	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), 200)]
	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[HttpGet("{id}/relationships")]
	public async Task<IActionResult> GetRelationships(
		[Range(0, int.MaxValue)] int id,
		[FromQuery] OffsetLimitFilterParameters<Repository.Services.Features.Relationships.RelationshipFiltersEnum.RelationshipFilters> parameters = null,
		CancellationToken ct = default)
	{
		// Uses offset/limit paging with relationship filters rather than a Sieve model, and calls
		// the service's diagram variant of the relationship lookup.
		CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO> result = await Service.GetDiagramRelationships(id, parameters, ct);
		return Ok(result);
	}

	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), 200)]
	[HttpGet("{id}/relationship-collection")]
	public async Task<IActionResult> GetRelationshipCollection([Range(0, int.MaxValue)] int id, [FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
	{
		// Sieve-based alternative to the relationships route above, for the same database id.
		var result = await Service.GetRelationshipCollection(id, sieveModel, ct);
		return Ok(result);
	}

	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
	[ProducesResponseType(typeof(int), 200)]
	[HttpGet("{id}/relationship-collection/count")]
	public async Task<IActionResult> GetRelationshipCollectionCount([Range(0, int.MaxValue)] int id, [FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
	{
		// Count for relationship-collection, taking the same id and SieveModel.
		var result = await Service.GetRelationshipCollectionCount(id, sieveModel, ct);
		return Ok(result);
	}

	[ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.DatabaseObjects.Triggers.DTO.TriggerDTO>), 200)]
	[HttpGet("triggers")]
	public async Task<IActionResult> GetTriggers([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
	{
		// Like procedures, triggers are listed without an id or service filter, driven only by the
		// Sieve model.
		var result = await Service.GetTriggers(sieveModel, ct);
		return Ok(result);
	}

	[ProducesResponseType(typeof(int), 200)]
	[HttpGet("triggers/count")]
	public async Task<IActionResult> GetTriggersCount([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
	{
		// Pairs with the triggers listing and takes the same SieveModel.
		var result = await Service.GetTriggersCount(sieveModel, ct);
		return Ok(result);
	}

	[ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
    [ProducesResponseType(typeof(Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO.LinkedContainersDTO), 200)]
    [HttpGet("{id}/linked-containers")]
    public async Task<IActionResult> GetContainers([Range(0, int.MaxValue)] int id, CancellationToken ct)
    {
        // The linked containers object from the service is returned unchanged.
        var linkedContainers = await Service.GetContainers(id, ct);
		return Ok(linkedContainers);
    }
}
