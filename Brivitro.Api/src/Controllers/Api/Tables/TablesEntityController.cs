/*
 * Serves HTTP endpoints for reading and editing a table-like database object: overview, page and
 * diagram data, columns, keys, triggers, relationships, glossary entries, descriptions, scripts,
 * schema updates and feedback. Most reads turn the route's objectClass string into an object type
 * with MapToObjectType and pass it, together with the id, to ITablesEntityService. Column, key,
 * trigger and schema-update reads go to their own injected services, and count and child-list
 * queries are sent through MediatR. Each edit first hands the raw objectClass string to
 * ITablesEntityWriteService through SetObjectClass and then calls the update.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Brivitro.Application.Features.DataSets.Queries.GetTabCounter;
using Brivitro.Application.Features.DataSets.Queries.GetReferencedListCount;
using Brivitro.Application.Features.DataSets.Queries.GetReferencingListCount;
using Brivitro.Application.UseCases.GetChildrenList;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Sieve.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using MediatR;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Application.UseCases.GetChildrenListCount;
using Brivitro.Api.Extensions;

namespace Brivitro.Api.Controllers.Api.Tables
{        
    /// <summary>
    /// Every action requires an authenticated user. [ApiController] turns failed model validation,
    /// such as a negative id against a Range attribute, into an automatic 400 before the action
    /// body runs. The route template resolves to the prefix api/TablesEntity, so the overview call
    /// for table 5 is GET api/TablesEntity/{objectClass}/5/overview.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class TablesEntityController : BaseObjectController
    {
        /// <summary>
        /// Serves only the Sieve-filtered trigger list and trigger count endpoints.
        /// </summary>
        private readonly ITriggersService triggersService;
        /// <summary>
        /// Read only by GetSchemaUpdates. The constructor stores an ITableSchemaUpdatesService
        /// under this broader interface type, and that assignment compiles only because the
        /// table-specific type converts implicitly to IObjectSchemaUpdatesService.
        /// </summary>
        private readonly IObjectSchemaUpdatesService schemaUpdatesService;
        private readonly IColumnsService columnsService;
        private readonly IKeysService keysService;
        /// <summary>
        /// Dispatches the query objects of the relationship-count, tab-counter and children-list
        /// endpoints to their MediatR handlers.
        /// </summary>
        private readonly IMediator mediator;

        /// <summary>
        /// The table read and write services are not stored as fields here. They are handed to the
        /// base controller, and the typed Service and WriteService properties below recover them.
        /// </summary>
        public TablesEntityController(IKeysService keysService, IColumnsService columnsService, ITablesEntityService tablesService, ITriggersService triggersService, ITablesEntityWriteService tablesWriteService, ITableSchemaUpdatesService tableSchemaUpdatesService, IMediator mediator)
            : base(tablesService, tablesWriteService)
        {
            this.triggersService = triggersService;
            // The parameter name differs from the field name, so no "this." qualifier is needed.
            schemaUpdatesService = tableSchemaUpdatesService;
            this.columnsService = columnsService;
            this.keysService = keysService;
            this.mediator = mediator;
        }

        /// <summary>
        /// Hides the base Service property inside this class only. Code that reaches the controller
        /// through the base type still sees the base member's declared type.
        /// </summary>
        private new ITablesEntityService Service
        {
            // The as-cast works because the constructor passed an ITablesEntityService to base. If
            // base.Service held any other type, the cast would yield null and every call through
            // this property would throw a NullReferenceException.
            get => base.Service as ITablesEntityService;
        }

        /// <summary>
        /// Hides the base WriteService in the same way, so the table-specific UpdateTitle,
        /// UpdateName and UpdateDescription calls can be made.
        /// </summary>
        private new ITablesEntityWriteService WriteService
        {
            get => base.WriteService as ITablesEntityWriteService;
        }

        [ProducesResponseType(typeof(Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/overview")]
        public async Task<IActionResult> GetOverviewData(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            // The route segment is mapped before the service call. The edit endpoints further down
            // pass objectClass on unmapped.
            var _objectClass = this.MapToObjectType(objectClass);
            var tablesEntityDTO = await Service.GetOverviewData(id, _objectClass, ct);
            // The result goes out through the base OkWithSanitization helper. The diagram-root and
            // page endpoints below return their DTOs with plain Ok.
            return OkWithSanitization(tablesEntityDTO);
        }

        [ProducesResponseType(typeof(Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/diagram-root")]
        public async Task<IActionResult> GetDiagramRoot(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            var tablesEntityDTO = await Service.GetDiagramRootData(id, _objectClass, ct);
            return Ok(tablesEntityDTO);
        }

        [ProducesResponseType(typeof(Repository.Services.Features.DatabaseObjects.Tables.DTO.TablesEntityDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/page")]
        public async Task<IActionResult> GetPageData(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            var tablesEntityDTO = await Service.GetPageData(id, _objectClass, ct);
            return Ok(tablesEntityDTO);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{id}/columns")]
        public async Task<IActionResult> GetColumns([Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.DatabaseObjects.Columns.ColumnFiltersEnum.ColumnFilters> parameters = null, [FromQuery] bool joinCustomFields = true, CancellationToken ct = default)
        {
            // joinCustomFields defaults to true when the query string omits it. The paging and
            // filter parameters may stay null because they are optional.
            var columnsDTO = await columnsService.GetTableColumns(id, false, joinCustomFields, parameters, ct);
            return Ok(columnsDTO);
        }

        /// <summary>
        /// These column endpoints have no id in the route. Filtering, sorting and paging come
        /// entirely from the Sieve model in the query string, and a permission filter specific to
        /// Sieve endpoints guards them.
        /// </summary>
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("columns")]
        public async Task<IActionResult> GetColumnsSieve([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            var columnsDTO = await columnsService.GetTableGridColumns(sieveModel, ct);
            return Ok(columnsDTO);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("columns/count")]
        public async Task<IActionResult> GetColumnsCount([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Takes the same SieveModel shape as the list endpoint, so a client can request the
            // count with the same filter it used for the list.
            var columnsDTO = await columnsService.GetColumnsCount(sieveModel, ct);
            return Ok(columnsDTO);
        }

        /// <summary>
        /// Only the HttpGet attribute carries extra indentation. Attribute placement is unaffected.
        /// </summary>
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
            [HttpGet("{objectClass}/{id}/object-descriptions")]
        public async Task<IActionResult> GetObjectDescriptions(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            ObjectDescriptionsDTO objectDescriptions = await Service.GetObjectDescriptions(id, _objectClass, ct);
            return Ok(objectDescriptions);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/all-columns-in-hierarchical-order")]
        public virtual async Task<ActionResult<IEnumerable<Repository.Services.Features.DatabaseObjects.Columns.DTO.ColumnDTO>>> GetAllColumnsByObjectId(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // The column service receives the mapped object type as well as the id, unlike
            // GetColumns, which sends only the table id.
            var allColumns = await columnsService.GetAllColumnsInHierarchicalOrder(id, _objectClass, ct);
            return Ok(allColumns);
        }

        [ProducesResponseType(typeof(KeyDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("keys")]
        public virtual async Task<IActionResult> GetKeys([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Keys are selected only by the Sieve model. No table id is bound from the route, so
            // any restriction to one table must come from the model's filters.
            var keysDTO = await keysService.GetKeys(sieveModel, ct);
            return Ok(keysDTO);
        }

        [ProducesResponseType(typeof(KeyDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("keys/count")]
        public virtual async Task<IActionResult> GetKeyCount([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            // The count endpoint carries the same ProducesResponseType(KeyDTO) as the list
            // endpoint and returns whatever GetKeyCount yields.
            var keyDTO = await keysService.GetKeyCount(sieveModel, ct);
            return Ok(keyDTO);
        }

        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/relationships/referenced-diagram-data")]
        public async Task<IActionResult> GetRelationshipsReferencedDiagramData(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.Relationships.RelationshipFiltersEnum.RelationshipFilters> parameters = null)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // The [id] collection expression wraps the single route id in a collection, because
            // GetRelationshipDiagramData takes several object ids. RelationshipTypeEnum.Referenced
            // selects the relationship direction.
            var referencedDiagramResult = await Service.GetRelationshipDiagramData(RelationshipTypeEnum.Referenced, [id], _objectClass, parameters);

            return Ok(referencedDiagramResult);
        }

        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/relationships/referencing-diagram-data")]
        public async Task<IActionResult> GetRelationshipsReferencingDiagramData(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.Relationships.RelationshipFiltersEnum.RelationshipFilters> parameters = null)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // Same call as the referenced-diagram endpoint, except that
            // RelationshipTypeEnum.Referencing selects the other direction.
            var referencedDiagramResult= await Service.GetRelationshipDiagramData(RelationshipTypeEnum.Referencing, [id], _objectClass, parameters);

            return Ok(referencedDiagramResult);
        }

        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/relationships/referenced-list")]
        public async Task<IActionResult> GetRelationshipsReferencedList(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // This paged list passes the SieveModel and the cancellation token on, while the
            // diagram endpoints pass OffsetLimitFilterParameters and no token.
            var referencedListResult = await Service.GetRelationshipList(RelationshipTypeEnum.Referenced, [id], _objectClass, sieveModel, ct);

            return Ok(referencedListResult);
        }

        /// <summary>
        /// The route names the id segment objectId rather than id, and no permission ServiceFilter
        /// is attached, so only the class-level [Authorize] gates this count.
        /// </summary>
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [HttpGet("{objectClass}/{objectId}/relationships/referenced-list/count")]
        public async Task<IActionResult> GetRelationshipsReferencedCount([FromQuery] GetReferencedListCountQuery query, CancellationToken ct = default)
        {
            // The whole query object is bound with [FromQuery] and sent to MediatR as is. No
            // MapToObjectType call is made here.
            var result = await mediator.Send(query, ct);

            // A failed result becomes a 400 carrying the result's Errors, and a successful one
            // becomes a 200 carrying only Value.
            return result.IsFailure
                ? BadRequest(result.Errors)
                : Ok(result.Value);
        }

        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<Repository.Services.Features.Relationships.DTO.RelationshipDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/relationships/referencing-list")]
        public async Task<IActionResult> GetRelationshipsReferencingList(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // Mirrors the referenced list with RelationshipTypeEnum.Referencing. The id is again
            // wrapped as a one-element collection.
            var referencedListResult = await Service.GetRelationshipList(RelationshipTypeEnum.Referencing, [id], _objectClass, sieveModel, ct);

            return Ok(referencedListResult);
        }

        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [HttpGet("{objectClass}/{objectId}/relationships/referencing-list/count")]
        public async Task<IActionResult> GetRelationshipsReferencingListCount([FromQuery] GetReferencingListCountQuery query, CancellationToken ct = default)
        {
            // Handled like the referenced count: MediatR is sent the bound query, and IsFailure
            // decides between BadRequest with Errors and Ok with Value.
            var result = await mediator.Send(query, ct);

            return result.IsFailure
                ? BadRequest(result.Errors)
                : Ok(result.Value);
        }

        [ProducesResponseType(typeof(Repository.Services.Features.GlossaryEntries.DTO.GlossaryEntryDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/glossary-entries")]
        public virtual async Task<IActionResult> GetGlossaryEntries(string objectClass, [Range(0, Int32.MaxValue)] int id,
            [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters = null, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // The optional glossary filter parameters pass through to the table service as given,
            // null included.
            var glossaryEntries = await Service.GetGlossaryEntries(id, _objectClass, parameters, ct);
            return Ok(glossaryEntries);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{id}/columns-any-entries")]
        public virtual async Task<IActionResult> ColumnsHasAnyEntries([Range(0, Int32.MaxValue)] int id,
            [FromQuery] Repository.Services.Parameters.OffsetLimitFilterParameters<Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters = null)
        {
            // Only the route id reaches the column service. Neither the bound parameters nor a
            // cancellation token are passed on.
            var result = await columnsService.HasAnyEntries(id);
            return Ok(result);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{id}/any-nested-columns")]
        public virtual async Task<IActionResult> ColumnsHasAnyNestedColumns([Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            // Returns the service's answer for the table id without mapping any object class.
            var result = await columnsService.HasAnyNestedColumns(id, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/glossary-entries-hierarchy")]
        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<Repository.Services.Features.GlossaryEntries.DTO.GlossaryEntryDTO>), StatusCodes.Status200OK)]
        public virtual async Task<IActionResult> GetGlossaryEntriesHierarchyByParentId(string objectClass, [Range(0, Int32.MaxValue)] int id)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // Takes the mapped object type, but the result comes from the column service rather
            // than the table service.
            var result = await columnsService.GetGlossaryEntriesHierarchyByParentIdAsync(id, _objectClass);
            return Ok(result);
        }

        /// <summary>
        /// This override attaches the table edit-permission filter to the base custom-field update
        /// and then delegates to it unchanged.
        /// </summary>
        [ServiceFilter(typeof(Attributes.DocumentationEditPermission.TableEntityEditPermissionAttribute))]
        public override Task<IActionResult> UpdateCustomField([FromForm] string fieldName, [FromForm] string value, [FromForm] string objectClass, int id)
        {
            return base.UpdateCustomField(fieldName, value, objectClass, id);
        }

        /// <summary>
        /// [StringLength(80)] makes a title longer than 80 characters fail model validation, which
        /// [ApiController] turns into a 400 before this method runs. The id here has no Range
        /// attribute, so any int binds.
        /// </summary>
        [HttpPost("{objectClass}/{id}/put-title")]
        [ServiceFilter(typeof(Attributes.DocumentationEditPermission.TableEntityEditPermissionAttribute))]
        public async Task<IActionResult> UpdateTitle([FromForm][StringLength(80)] string title, string objectClass, int id)
        {
            // SetObjectClass is called before UpdateTitle, so the write service already holds the
            // route's raw objectClass string when the update runs.
            this.WriteService.SetObjectClass(objectClass);
            // The title parameter is overwritten with the value that UpdateTitle returns, and that
            // returned value, not the posted one, is echoed in the 200 response.
            title = await WriteService.UpdateTitle(id, title);
            return Ok(title);
        }

        [HttpPost("{objectClass}/{id}/put-name")]
        [ServiceFilter(typeof(Attributes.DocumentationEditPermission.TableEntityEditPermissionAttribute))]
        public async Task<IActionResult> UpdateName([FromForm] string name, string objectClass, int id)
        {
            // Same order as UpdateTitle: set the object class, then update. The name has no length
            // limit at this layer.
            this.WriteService.SetObjectClass(objectClass);
            name = await WriteService.UpdateName(id, name);
            return Ok(name);
        }

        /// <summary>
        /// Overrides the base feedback list only to attach the community-view permission filter,
        /// then forwards every argument unchanged.
        /// </summary>
        [ServiceFilter(typeof(Attributes.CommunityView.TableEntityCommunityViewPermissionAttribute))]
        public override Task<IActionResult> GetFeedbacks(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Features.Feedback.CollectionFeedbackParameters parameters = null,
            CancellationToken ct = default) =>
            base.GetFeedbacks(objectClass, id, parameters, ct);

        /// <summary>
        /// Same pattern for the feedback count, under the same community-view filter.
        /// </summary>
        [ServiceFilter(typeof(Attributes.CommunityView.TableEntityCommunityViewPermissionAttribute))]
        public override Task<IActionResult> GetFeedbackCount(string objectClass, [Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Features.Feedback.CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
            => base.GetFeedbackCount(objectClass, id, parameters, ct);

        /// <summary>
        /// No ServiceFilter is attached, so any authenticated caller can ask this for any id in
        /// range. The roleAction enum is bound from the query string.
        /// </summary>
        [HttpGet("{id}/has-permission")]
        public async Task<IActionResult> HasPermission([Range(0, Int32.MaxValue)] int id, [FromQuery] Persistence.Common.Enums.RoleActionType.RoleAction roleAction)
        {
            var hasPermission = await Service.HasPermission(id, roleAction);
            return Ok(hasPermission);
        }

        [HttpGet("{id}/permissions")]
        public async Task<IActionResult> GetPermission([Range(0, Int32.MaxValue)] int id)
        {
            // Returns whatever GetPermission produces for the id, under the class-level
            // [Authorize] only.
            var permissions = await Service.GetPermission(id);
            return Ok(permissions);
        }

        [ProducesResponseType(typeof(SchemaUpdateDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.SchemaChangesView.TableEntitySchemaChangesViewAttribute))]
        [HttpGet("{id}/schema-updates")]
        public async Task<IActionResult> GetSchemaUpdates([Range(0, Int32.MaxValue)] int id, [FromQuery] Repository.Services.Parameters.OffsetLimitParameters parameters = null, CancellationToken ct = default)
        {
            // Served by the injected schema-updates service, not the table service. The offset and
            // limit parameters may be null when omitted.
            var schemaUpdates = await schemaUpdatesService.GetSchemaUpdates(id, parameters, ct);
            return Ok(schemaUpdates);
        }

        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        [HttpGet("{objectClass}/{id}/description")]
        public async Task<IActionResult> GetDescription(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            var description = await Service.GetDescription(id, _objectClass, ct);
            // Like the overview, the description goes out through OkWithSanitization rather than
            // plain Ok.
            return OkWithSanitization(description);
        }


        [HttpPost("{objectClass}/{id}/put-description")]
        [ServiceFilter(typeof(Attributes.DocumentationEditPermission.TableEntityEditPermissionAttribute))]
        public async Task<IActionResult> UpdateDescription([FromForm] string description, string objectClass, int id)
        {
            // The edit-permission filter has run before this body. SetObjectClass must come before
            // UpdateDescription here too, and the returned string, not the posted one, is sent
            // back.
            this.WriteService.SetObjectClass(objectClass);
            string newDescription = await WriteService.UpdateDescription(id, description);
            return Ok(newDescription);
        }

        [ProducesResponseType(typeof(Persistence.Common.Models.CollectionDTO<TriggerDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("triggers")]
        public virtual async Task<IActionResult> GetTriggers([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Triggers are chosen solely by the Sieve model and returned through
            // OkWithSanitization, while the trigger count below uses plain Ok.
            var triggersDTO = await triggersService.GetTriggers(sieveModel, ct);
            return OkWithSanitization(triggersDTO);
        }

        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntitySieveViewPermissionViewAttribute))]
        [HttpGet("triggers/count")]
        public virtual async Task<IActionResult> GetTriggerCount([FromQuery][Required] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Shares the list endpoint's route prefix and permission filter, so list and count see
            // the same access rule.
            var triggerCount = await triggersService.GetTriggerCount(sieveModel, ct);
            return Ok(triggerCount);
        }

        [ProducesResponseType(typeof(Repository.Services.DTO.ScriptDTO), StatusCodes.Status200OK)]
        [HttpGet("{objectClass}/{id}/script")]
        [ServiceFilter(typeof(Attributes.ScriptsViewPermission.TableEntityScriptsViewPermissionAttribute))]
        public async Task<IActionResult> GetScript(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // Guarded by a scripts-view permission filter instead of the documentation-view one,
            // and returned through OkWithSanitization.
            var scriptsDTO = await Service.GetScript(id, _objectClass, ct);
            return OkWithSanitization(scriptsDTO);
        }

        [ProducesResponseType(typeof(Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO.LinkedContainersDTO), StatusCodes.Status200OK)]
        [HttpGet("{objectClass}/{id}/linked-containers")]
        [ServiceFilter(typeof(Attributes.DocumentationViewPermission.TableEntity.TableEntityPermissionViewAttribute))]
        public async Task<IActionResult> GetContainers(string objectClass, [Range(0, Int32.MaxValue)] int id, CancellationToken ct = default)
        {
            var _objectClass = this.MapToObjectType(objectClass);
            // Fetches linked containers for the mapped object type and id from the table service.
            var linkedContainersDTOs = await Service.GetContainers(id, _objectClass, ct);
            return Ok(linkedContainersDTOs);
        }

        [ProducesResponseType(typeof(TableTabCountersResponse), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/tab-counters")]
        public async Task<IActionResult> GetTabCounters(GetTabCountersQuery query, CancellationToken ct = default)
        {
            var result = await mediator.Send(query, ct);

            // The query carries no binding-source attribute, so its binding follows the rules
            // [ApiController] infers for a complex parameter. The result is handed to the
            // ToActionResult extension with HttpStatusCode.OK, instead of the IsFailure branching
            // of the relationship counts.
            return result.ToActionResult(HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(IEnumerable<Brivitro.Application.Common.Models.AssetWithBadgeResponse>), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/children-list")]
        public async Task<IActionResult> GetChildrenList(GetChildrenListQuery query, CancellationToken ct = default)
        {

            // The child list is produced entirely by the MediatR handler for GetChildrenListQuery.
            // No table service is involved.
            var result = await mediator.Send(query, ct);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/children-list/count")]
        public async Task<IActionResult> GetChildrenListCount(GetChildrenListCountQuery query, CancellationToken ct = default)
        {
            // The count of children takes the same path: MediatR sends the query, and
            // ToActionResult receives HttpStatusCode.OK.
            var result = await mediator.Send(query, ct);

            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
