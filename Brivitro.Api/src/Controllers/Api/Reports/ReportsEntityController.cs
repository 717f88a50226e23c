/*
 * Serves HTTP endpoints for report entities: reading page, overview, description, columns,
 * parameters, feedback, schema updates and permissions, and writing the title, description and
 * custom fields. Most reads turn the objectClass route segment into an object type with
 * MapToObjectType and pass it with the id to the report entity service. Column endpoints go to the
 * columns service, and schema updates go to the report schema-updates service. Each write first
 * calls SetObjectClass on the write service and then the update, because the update call takes no
 * class argument. The last three actions send a bound query through MediatR and convert its result
 * with ToActionResult.
 */
using Brivitro.Api.Attributes.DocumentationEditPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.ReportEntity;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Api.Controllers.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Reports.Queries.GetTabCounters;
using Brivitro.Application.UseCases.GetChildrenList;
using Brivitro.Application.UseCases.GetChildrenListCount;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Parameters;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Api.Controllers.Api.Reports;

#pragma warning disable CA1506
/// <summary>
/// Every action needs an authenticated user. Actions with no ServiceFilter, such as HasPermission,
/// GetPermission and the MediatR actions, have no other check at this layer. The others add a
/// permission filter that is resolved from dependency injection.
/// </summary>
[Authorize]
[ApiController]
[Route("api/[controller]")]
public class ReportsEntityController : CustomFieldsController
{
    /// <summary>
    /// Holds the report-specific schema-updates service from the constructor, stored under the
    /// wider interface it converts to. GetSchemaUpdates is its only user here.
    /// </summary>
    private readonly IObjectSchemaUpdatesService schemaUpdatesService;
    private readonly IColumnsService columnsService;
    private readonly IMediator mediator;

    #region Constructors

    /// <summary>
    /// The entity service and the write service go to the base class, which exposes them as Service
    /// and WriteService. The columns service, the schema-updates service and the mediator are kept
    /// in this class's own fields.
    /// </summary>
    public ReportsEntityController(
        IColumnsService columnsService,
        IReportsEntityService reportsEntityService,
        IReportsWriteService reportsWriteService,
        IReportSchemaUpdatesService reportSchemaUpdatesService,
        IMediator mediator)
        : base(reportsEntityService, reportsWriteService)
    {
        this.schemaUpdatesService = reportSchemaUpdatesService;
        this.columnsService = columnsService;
        this.mediator = mediator;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Hides the base property so that report-only methods such as GetOverviewData and
    /// HasAnyUsageMetrics can be called. The as cast gives null instead of throwing if the stored
    /// service is not an IReportsEntityService.
    /// </summary>
    private new IReportsEntityService Service => base.Service as IReportsEntityService;

    /// <summary>
    /// Same pattern for the write service, giving access to SetObjectClass, UpdateTitle and
    /// UpdateDescription.
    /// </summary>
    private new IReportsWriteService WriteService => base.WriteService as IReportsWriteService;

    #endregion
    #region Actions

    #region Get
    /// <summary>
    /// Under [ApiController], the Range attribute makes a negative id fail model validation, so the
    /// request returns 400 before the service is called. For example, GET .../-1/page never reaches
    /// GetPageData.
    /// </summary>
    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/page")]
    public virtual async Task<IActionResult> GetPageData(
        string objectClass,
        [Range(0, int.MaxValue)] int id,
        CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var result = await Service.GetPageData(id, objectType, ct);
        return Ok(result);
    }

    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/overview")]
    public virtual async Task<IActionResult> GetOverviewData(
        string objectClass,
        [Range(0, int.MaxValue)] int id,
        CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var result = await Service.GetOverviewData(id, objectType, ct);

        // Overview, feedback and description results go through OkWithSanitization; every other
        // action here returns plain Ok or ToActionResult.
        return OkWithSanitization(result);
    }

    /// <summary>
    /// This action is keyed only by id, with no objectClass segment. Paging parameters and the
    /// cancellation token go straight to the schema-updates service, and access is checked by the
    /// schema-changes view filter instead of the entity view filter.
    /// </summary>
    [ProducesResponseType(typeof(Repository.Services.Features.SchemaChangeTracking.DTO.SchemaUpdateDTO), 200)]
    [ServiceFilter(typeof(ReportsSchemaChangesViewAttribute))]
    [HttpGet("{id}/schema-updates")]
    public virtual async Task<IActionResult> GetSchemaUpdates([Range(0, int.MaxValue)] int id,
        [FromQuery] OffsetLimitParameters parameters = null,
        CancellationToken ct = default)
    {
        var result = await schemaUpdatesService.GetSchemaUpdates(id, parameters, ct);

        return Ok(result);
    }

    /// <summary>
    /// Parameters are filtered, sorted and paged by a required SieveModel taken from the query
    /// string. Because the request names no single report id, it is guarded by the Sieve-level view
    /// permission.
    /// </summary>
    [ProducesResponseType(typeof(ParameterDTO), 200)]
    [ServiceFilter(typeof(ReportsEntitySieveViewPermissionAttribute))]
    [HttpGet("parameters")]
    public virtual async Task<IActionResult> GetParameters([Required, FromQuery] SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await Service.GetObjectParameters(sieveModel, ct);
        return Ok(result);
    }

    /// <summary>
    /// Takes the same SieveModel as GetParameters so a client can get the total for the same filter
    /// and size its paging.
    /// </summary>
    [ProducesResponseType(typeof(int), 200)]
    [ServiceFilter(typeof(ReportsEntitySieveViewPermissionAttribute))]
    [HttpGet("parameters/count")]
    public virtual async Task<IActionResult> GetParameterCount([Required, FromQuery] SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await Service.GetObjectParameterCount(sieveModel, ct);
        return Ok(result);
    }


    /// <summary>
    /// The report id, a fixed false flag, the joinCustomFields choice (true unless the query says
    /// otherwise) and the optional offset/limit/filter parameters are passed to GetReportColumns in
    /// that order.
    /// </summary>
    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{id}/columns")]
    public virtual async Task<ActionResult<CollectionDTO<Repository.Services.Features.DatabaseObjects.Columns.DTO.ColumnDTO>>> GetColumns(
        [Range(0, int.MaxValue)] int id,
        [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.DatabaseObjects.Columns.ColumnFiltersEnum.ColumnFilters> parameters = null,
        [FromQuery] bool joinCustomFields = true,
        CancellationToken ct = default)
    {
        var result = await columnsService.GetReportColumns(id, false, joinCustomFields, parameters, ct);

        return Ok(result);
    }

    /// <summary>
    /// Shares its name with the Sieve overload below; the two differ by route ({id}/columns/count
    /// against columns/count) and by parameter type.
    /// </summary>
    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{id}/columns/count")]
    public async Task<IActionResult> GetColumnsCount([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        var result = await columnsService.GetReportColumnsCount(id, ct);
        return Ok(result);
    }

    /// <summary>
    /// A grid-style column listing across reports, driven only by the SieveModel, so it uses the
    /// Sieve-level permission filter.
    /// </summary>
    [ServiceFilter(typeof(ReportsEntitySieveViewPermissionAttribute))]
    [HttpGet("columns")]
    public async Task<IActionResult> GetColumnsSieve([FromQuery, Required] SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await columnsService.GetReportGridColumns(sieveModel, ct);

        return Ok(result);
    }

    [ServiceFilter(typeof(ReportsEntitySieveViewPermissionAttribute))]
    [HttpGet("columns/count")]
    public async Task<IActionResult> GetColumnsCount([FromQuery, Required] SieveModel sieveModel, CancellationToken ct = default)
    {
        // Counts with the same SieveModel shape as GetColumnsSieve, which keeps the total in line
        // with the listing.
        var result = await columnsService.GetColumnsCount(sieveModel, ct);

        return Ok(result);
    }

    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{id}/any-nested-columns")]
    public virtual async Task<IActionResult> ColumnsHasAnyNestedColumns([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        // Returns the service's answer to whether the report has any nested columns, so a client
        // can decide whether to offer a hierarchical view.
        var result = await columnsService.HasAnyNestedColumns(id, ct);

        return Ok(result);
    }

    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{id}/any-usage-metrics")]
    public virtual async Task<IActionResult> GetHasAnyUsageMetrics([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        var result = await Service.HasAnyUsageMetrics(id, ct);

        return Ok(result);
    }

    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/all-columns-in-hierarchical-order")]
    public virtual async Task<ActionResult<IEnumerable<Repository.Services.Features.DatabaseObjects.Columns.DTO.ColumnDTO>>> GetAllColumnsByObjectId(string objectClass,
        [Range(0, int.MaxValue)] int id,
        CancellationToken ct = default)
    {
        // The object type from the route and the id are the only inputs to the hierarchical column
        // query; the cancellation token is not forwarded here.
        var objectType = MapToObjectType(objectClass);
        var result = await columnsService.GetAllColumnsInHierarchicalOrder(id, objectType);
        return Ok(result);
    }

    [ProducesResponseType(typeof(CollectionDTO<Repository.Services.Features.GlossaryEntries.DTO.GlossaryEntryDTO>), 200)]
    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/glossary-entries-hierarchy")]
    public virtual async Task<IActionResult> GetGlossaryEntriesHierarchyByParentId(string objectClass, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        // Glossary entries are fetched through the columns service using the id as parent and the
        // mapped object type; the token is not passed on.
        var objectType = MapToObjectType(objectClass);
        var result = await columnsService.GetGlossaryEntriesHierarchyByParentIdAsync(id, objectType);

        return Ok(result);
    }

    [ProducesResponseType(typeof(Repository.Services.Features.Feedback.DTO.CommunityObjectDTO), 200)]
    [ServiceFilter(typeof(Attributes.CommunityView.ReportCommunityViewPermissionAttribute))]
    [HttpGet("{objectClass}/feedback/{id}")]
    public virtual async Task<IActionResult> Get(string objectClass, [Range(0, int.MaxValue)] int id,
        [FromQuery] CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var feedbackCommunities = await Service.GetFeedback(id, objectType, parameters, ct);

        return OkWithSanitization(feedbackCommunities);
    }

    [ProducesResponseType(typeof(Repository.Services.Features.Feedback.DTO.FeedbackCountsDTO), 200)]
    [ServiceFilter(typeof(Attributes.CommunityView.ReportCommunityViewPermissionAttribute))]
    [HttpGet("{objectClass}/feedbackCount/{id}")]
    public virtual async Task<IActionResult> GetCount(string objectClass, [Range(0, int.MaxValue)] int id,
        [FromQuery] CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var result = await Service.GetFeedbackCount(id, objectType, parameters, ct);
        return Ok(result);
    }

    [HttpGet("{id}/has-permission")]
    public async Task<IActionResult> HasPermission([Range(0, int.MaxValue)] int id, [FromQuery] RoleAction roleAction)
    {
        var hasPermission = await Service.HasPermission(id, roleAction);
        return Ok(hasPermission);
    }

    [HttpGet("{id}/permissions")]
    public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int id)
    {
        var permissions = await Service.GetPermissions(id);
        return Ok(permissions);
    }
    #endregion

    #region Put

    /// <summary>
    /// Adds the report edit-permission filter and then delegates unchanged to the base
    /// implementation.
    /// </summary>
    [ServiceFilter(typeof(ReportsEditPermissionAttribute))]
    public override Task<IActionResult> UpdateCustomField(
    [FromForm] string fieldName,
    [FromForm] string value,
    [FromForm] string objectClass,
    int id)
    {
        return base.UpdateCustomField(fieldName, value, objectClass, id);
    }

    [ServiceFilter(typeof(ReportsEditPermissionAttribute))]
    [HttpPost("{objectClass}/{id}/put-title")]
    public virtual async Task<IActionResult> UpdateTitle([FromForm, StringLength(80)] string title, string objectClass, int id)
    {
        // Must run before UpdateTitle; the class given here is the only way the object class
        // reaches the update.
        WriteService.SetObjectClass(objectClass);
        title = await WriteService.UpdateTitle(id, title);

        return Ok(title);
    }

    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/description")]
    public virtual async Task<IActionResult> GetDescription(string objectClass, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var description = await Service.GetDescription(id, objectType, ct);

        return OkWithSanitization(description);
    }

    [ServiceFilter(typeof(ReportsEditPermissionAttribute))]
    [HttpPost("{objectClass}/{id}/put-description")]
    public async Task<IActionResult> UpdateDescription([FromForm] string description, string objectClass, int id)
    {
        // Same order as UpdateTitle: set the object class first, then update. The description has
        // no length limit at this layer.
        WriteService.SetObjectClass(objectClass);
        description = await WriteService.UpdateDescription(id, description);

        return Ok(description);
    }
    #endregion
    #region Linked-containers
    [ProducesResponseType(typeof(LinkedContainersDTO), 200)]
    [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
    [HttpGet("{objectClass}/{id}/linked-containers")]
    public async Task<IActionResult> GetContainers(string objectClass, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
    {
        var objectType = MapToObjectType(objectClass);
        var result = await Service.GetContainers(id, objectType, ct);
        return Ok(result);
    }
    #endregion

    #region SQRL
    [ProducesResponseType(typeof(Application.Features.Reports.Queries.GetReportTabCounters.ReportTabCountersResponse), 200)]
    [HttpGet("{objectType}/{objectId}/tab-counters")]
    public async Task<IActionResult> GetTabCounters(GetReportTabCountersQuery query, CancellationToken ct = default)
    {
        var result = await mediator.Send(query, ct);
        
        return result.ToActionResult();
    }

    [ProducesResponseType(typeof(IEnumerable<Application.Common.Models.AssetWithBadgeResponse>), 200)]
    [HttpGet("{objectType}/{objectId}/children-list")]
    public async Task<IActionResult> GetChildrenList(GetChildrenListQuery query, CancellationToken ct = default)
    {
        var result = await mediator.Send(query, ct);
        return result.ToActionResult();
    }

    [ProducesResponseType(typeof(int), 200)]
    [HttpGet("{objectType}/{objectId}/children-list/count")]
    public async Task<IActionResult> GetChildrenListCount(GetChildrenListCountQuery query, CancellationToken ct = default)
    {
        var result = await mediator.Send(query, ct);
        return result.ToActionResult();
    }

    #endregion SQRL
    #endregion

}
#pragma warning restore CA1506
