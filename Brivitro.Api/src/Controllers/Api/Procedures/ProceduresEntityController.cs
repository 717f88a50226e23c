/*
 * Serves the HTTP API for procedure-like database objects: reads of overview, page, script,
 * description, parameters, glossary entries, linked containers, schema updates and feedback, plus
 * title, description and custom-field writes. Most actions turn the route's objectType text into
 * an ObjectType with the base controller's MapToObjectType, then pass it and the id to the
 * procedure read service. Writes go through the write service, which must first be given the
 * object class by SetObjectClass. Tab counters and children lists skip the services and send query
 * objects through MediatR. Per-action ServiceFilter attributes add view, edit, script, community
 * or schema-change permission checks on top of the class-level [Authorize].
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Api.Attributes.CommunityView;
using Brivitro.Api.Attributes.DocumentationEditPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.Procedures;
using Brivitro.Api.Attributes.ScriptsViewPermission;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Programs.Queries.GetProgramTabCounters;
using Brivitro.Application.UseCases.GetChildrenList;
using Brivitro.Application.UseCases.GetChildrenListCount;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using static Brivitro.Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using System.Net;
using MediatR;

namespace Brivitro.Api.Controllers.Api.Procedures
{
    /// <summary>
    /// With [ApiController], failed validation attributes on parameters, such as [Range(0,
    /// int.MaxValue)] or [StringLength(80)], produce an automatic 400 response before the action
    /// body runs.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ProceduresEntityController : BaseObjectController
    {
        /// <summary>
        /// Declared as the general IObjectSchemaUpdatesService but filled from the
        /// procedure-specific one given to the constructor; GetSchemaUpdates is its only reader
        /// here.
        /// </summary>
        private readonly IObjectSchemaUpdatesService schemaUpdatesService;
        private readonly IMediator mediator;

        /// <summary>
        /// The read and write services go to the base controller, which stores them; the typed
        /// Service and WriteService properties below read them back.
        /// </summary>
        public ProceduresEntityController(IProceduresEntityService proceduresService, IProceduresEntityWriteService procedureWriteService, IProcedureSchemaUpdatesService procedureSchemaUpdatesService, IMediator mediator) :
            base(proceduresService, procedureWriteService)
        {
            schemaUpdatesService = procedureSchemaUpdatesService;
            this.mediator = mediator;
        }

        protected IProceduresEntityService Service
        {
            get
            {
                // The as-cast gives null rather than throwing if the stored service is not an
                // IProceduresEntityService; the constructor hands the base an
                // IProceduresEntityService, which is why callers here use the result without a
                // null check.
                return base.Service as IProceduresEntityService;
            }
        }

        protected IProceduresEntityWriteService WriteService
        {
            get
            {
                // Same pattern as Service: the write service given to the base is read back as the
                // procedure-specific interface so SetObjectClass and the update methods are
                // reachable.
                return base.WriteService as IProceduresEntityWriteService;
            }
        }

        [ProducesResponseType(typeof(ProcedureEntityDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(ProcedureEntityViewPermissionAttribute))]
        [HttpGet("{objectType}/{id}/overview")]
        public async Task<IActionResult> GetOverviewData(string objectType, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            // The route segment is text such as the object kind in the URL; it is mapped to the
            // enum before the service call so the service can choose what to load by type.
            ObjectType type = MapToObjectType(objectType);
            ProcedureEntityDTO data = await Service.GetOverviewData(id, type, ct);
            return OkWithSanitization(data);
        }

        [ProducesResponseType(typeof(ProcedureEntityDTO), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{id}/page")]
        [ServiceFilter(typeof(ProcedureEntityViewPermissionAttribute))]
        public async Task<IActionResult> GetPageData(string objectType, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            ObjectType type = MapToObjectType(objectType);
            ProcedureEntityDTO data = await Service.GetPageData(id, type, ct);
            return Ok(data);
        }

        /// <summary>
        /// The Sieve model carries filtering, sorting and paging from the query string; [Required]
        /// makes a request without it fail validation.
        /// </summary>
        [ProducesResponseType(typeof(ParameterDTO), StatusCodes.Status200OK)]
        [HttpGet("parameters")]
        [ServiceFilter(typeof(ProcedureEntitySieveViewPermissionAttribute))]
        public async Task<IActionResult> GetParameters([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            var data = await Service.GetObjectParameters(sieveModel, ct);
            return Ok(data);
        }

        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [HttpGet("parameters/count")]
        [ServiceFilter(typeof(ProcedureEntitySieveViewPermissionAttribute))]
        public async Task<IActionResult> GetParameterCount([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Takes the same Sieve model as GetParameters, so a client can send identical query
            // text to get the total matching that list.
            var data = await Service.GetObjectParameterCount(sieveModel, ct);
            return Ok(data);
        }

        /// <summary>
        /// Guarded by a scripts-view filter rather than the general view filter, so script text can
        /// be allowed or denied separately from the overview.
        /// </summary>
        [ProducesResponseType(typeof(ScriptDTO), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{id}/script")]
        [ServiceFilter(typeof(ProcedureEntityScriptsViewPermissionAttribute))]
        public async Task<IActionResult> GetScript(string objectType, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            ObjectType type = MapToObjectType(objectType);
            ScriptDTO response = await Service.GetScript(id, type, ct);
            return OkWithSanitization(response);
        }

        /// <summary>
        /// Overridden only to attach the edit-permission filter; the call goes unchanged to the
        /// base implementation.
        /// </summary>
        [ServiceFilter(typeof(ProcedureEntityEditPermissionAttribute))]
        public override Task<IActionResult> UpdateCustomField([FromForm] string fieldName, [FromForm] string value, [FromForm] string objectClass, int id)
        {
            return base.UpdateCustomField(fieldName, value, objectClass, id);
        }

        
        /// <summary>
        /// Unlike the read actions, the id here has no Range check, and the route names the segment
        /// objectClass, which feeds SetObjectClass rather than MapToObjectType.
        /// </summary>
        [HttpPost("{objectClass}/{id}/put-title")]
        [ServiceFilter(typeof(ProcedureEntityEditPermissionAttribute))]
        public async Task<IActionResult> UpdateTitle([FromForm][StringLength(80)] string title, string objectClass, int id)
        {
            // The write service holds the object class as state, so it must be set before
            // UpdateTitle; skipping it would leave the update working on whatever class was set
            // before, if any.
            WriteService.SetObjectClass(objectClass);
            title = await WriteService.UpdateTitle(id, title);
            // Returns the title string produced by the write service, not the submitted one.
            return Ok(title);
        }

        /// <summary>
        /// Both feedback overrides exist only to add the community-view filter and then defer to
        /// the base controller.
        /// </summary>
        [ServiceFilter(typeof(ProcedureEntityCommunityViewPermissionAttribute))]
        public override Task<IActionResult> GetFeedbacks(string objectClass, [Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            return base.GetFeedbacks(objectClass, id, parameters, ct);
        }

        [ServiceFilter(typeof(ProcedureEntityCommunityViewPermissionAttribute))]
        public override Task<IActionResult> GetFeedbackCount(string objectClass, [Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            return base.GetFeedbackCount(objectClass, id, parameters, ct);
        }

        /// <summary>
        /// Only the class-level [Authorize] applies here; no ServiceFilter checks the caller before
        /// the service reports whether the given role action is allowed on this object.
        /// </summary>
        [HttpGet("{id}/has-permission")]
        public async Task<IActionResult> HasPermission([Range(0, int.MaxValue)] int id,
            [FromQuery] RoleAction roleAction)
        {
            var result = await Service.HasPermission(id, roleAction);
            return Ok(result);
        }

        /// <summary>
        /// Also guarded only by [Authorize]; returns the permissions the service reports for the
        /// object id.
        /// </summary>
        [HttpGet("{id}/permissions")]
        public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int id)
        {
            var result = await Service.GetPermissions(id);
            return Ok(result);
        }

        [ProducesResponseType(typeof(SchemaUpdateDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(ProcedureEntitySchemaChangesViewAttribute))]
        [HttpGet("{id}/schema-updates")]
        public async Task<IActionResult> GetSchemaUpdates([Range(0, int.MaxValue)] int id, [FromQuery] OffsetLimitParameters parameters = null, CancellationToken ct = default)
        {
            // The paging parameters default to null and are passed through as they arrive, so
            // handling a missing offset or limit is up to the schema updates service.
            var data = await schemaUpdatesService.GetSchemaUpdates(id, parameters, ct);
            return Ok(data);
        }

        [ProducesResponseType(typeof(GlossaryEntryDTO), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{id}/glossary-entries")]
        [ServiceFilter(typeof(ProcedureEntityViewPermissionAttribute))]
        public async Task<IActionResult> GetGlossaryEntries(string objectType,
            [Range(0, int.MaxValue)] int id,
            [FromQuery] OffsetLimitFilterParameters<GlossaryEntryFilters> parameters = null, 
            CancellationToken ct = default)
        {
            ObjectType type = MapToObjectType(objectType);
            // The filter parameters select which glossary entries apply, and the offset and limit
            // page them; null is passed on unchanged when the query string has none.
            var result = await Service.GetGlossaryEntries(id, type, parameters, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(ProcedureEntityViewPermissionAttribute))]
        [HttpGet("{objectType}/{id}/description")]
        public async Task<IActionResult> GetDescription(string objectType, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            ObjectType type = MapToObjectType(objectType);
            var data = await Service.GetDescription(id, type, ct);
            // Read side of UpdateDescription below, sharing the same view filter as the overview.
            return OkWithSanitization(data);
        }
        
        [HttpPost("{objectClass}/{id}/put-description")]
        [ServiceFilter(typeof(ProcedureEntityEditPermissionAttribute))]
        public async Task<IActionResult> UpdateDescription([FromForm] string description, string objectClass, int id)
        {
            // Same order rule as UpdateTitle: the object class must be set on the write service
            // before the description update.
            WriteService.SetObjectClass(objectClass);
            string result = await WriteService.UpdateDescription(id, description);
            return Ok(result);
        }

        [ProducesResponseType(typeof(LinkedContainersDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(ProcedureEntityViewPermissionAttribute))]
        [HttpGet("{objectType}/{id}/linked-containers")]
        public async Task<IActionResult> GetContainers(string objectType, [Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            // Returns the containers linked to the object, found by the id and the mapped type.
            ObjectType type = MapToObjectType(objectType);
            LinkedContainersDTO data = await Service.GetContainers(id, type, ct);
            return Ok(data);
        }

        /// <summary>
        /// The query object is bound from the request and carries objectType and objectId itself,
        /// so the action does no mapping; no ServiceFilter permission check is attached.
        /// </summary>
        [ProducesResponseType(typeof(ProgramTabCountersResponse), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/tab-counters")]
        public async Task<IActionResult> GetTabCounters(GetProgramTabCountersQuery query, CancellationToken ct = default)
        {
            var result = await mediator.Send(query, ct);
            // The MediatR result is turned into a response by the ToActionResult extension, with
            // 200 OK given as the status for success.
            return result.ToActionResult(HttpStatusCode.OK);
        }
        
        /// <summary>
        /// Same MediatR pattern as GetTabCounters; the declared response is a list of assets with
        /// badges for the object's children.
        /// </summary>
        [ProducesResponseType(typeof(IEnumerable<Brivitro.Application.Common.Models.AssetWithBadgeResponse>), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/children-list")]
        public async Task<IActionResult> GetChildrenList(GetChildrenListQuery query, CancellationToken ct = default)
        {
            var result = await mediator.Send(query, ct);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [HttpGet("{objectType}/{objectId}/children-list/count")]
        public async Task<IActionResult> GetChildrenListCount(GetChildrenListCountQuery query, CancellationToken ct = default)
        {
            // Pairs with GetChildrenList so a client can fetch the child count without loading the
            // list.
            var result = await mediator.Send(query, ct);
            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
