/*
 * Exposes HTTP endpoints under api/Domains for reading and changing domains: lists by type, page,
 * overview and description data, feedback, linked assets and links, schema updates, user
 * permissions, and creation, edits, linking and deletion. Each action binds route, query or form
 * values, and most have a ServiceFilter that runs before the action. The action then forwards to
 * one injected service. Reads and most writes go through the domain services held by the base
 * CustomFieldsController, schema history through the schema-updates service, and permission grants
 * through the permissions services. Deletion is sent as a MediatR command. Apart from these
 * injected services the class keeps no state, so its actions do not depend on call order.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.DocumentationEditPermission.Domain;
using Brivitro.Api.Attributes.DocumentationEditPermission.Object;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Controllers.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Domains.Commands.DeleteDomain;
using Brivitro.Api.Attributes.CommunityView;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Parameters;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Requests;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Api.Controllers.Api.Domains
{
    /// <summary>
    /// The class-level [Authorize] applies to every action below, so even the actions without a
    /// ServiceFilter need an authenticated user. [ApiController] makes a failed [Range], [Required]
    /// or [StringLength] check return 400 before the action body runs; for example, an id of -1
    /// never reaches a service.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DomainsController : CustomFieldsController
    {
        /// <summary>
        /// Re-exposes the base Service as IDomainService through an `as` cast, which would yield
        /// null rather than throw if the stored object were of another type. The constructor passes
        /// an IDomainService to the base for this reason.
        /// </summary>
        new IDomainService Service => base.Service as IDomainService;
        /// <summary>
        /// These services sit beside the two services passed to the base constructor. Schema
        /// history, permission reads and writes, and deletion go through them instead of the domain
        /// services.
        /// </summary>
        private readonly IDomainSchemaUpdatesService schemaUpdatesService;
        private readonly IPermissionsReadService permissionsReadService;
        private readonly IMediator mediator;
        private readonly IPermissionsWriteService permissionsWriteService;
        private readonly IPermissionsQueryService permissionsQueryService;

        /// <summary>
        /// The domain read and write services go to CustomFieldsController. The remaining
        /// dependencies are kept in the fields above for the actions that bypass the domain
        /// services.
        /// </summary>
        public DomainsController(
            IDomainService domainsService,
            IDomainWriteService domainsWriteService,
            IDomainSchemaUpdatesService schemaUpdatesService,
            IPermissionsReadService permissionsReadService,
            IPermissionsWriteService permissionsWriteService,
            IMediator mediator,
            IPermissionsQueryService permissionsQueryService
        ) : base(domainsService, domainsWriteService)
        {
            this.schemaUpdatesService = schemaUpdatesService;
            this.permissionsReadService = permissionsReadService;
            this.permissionsWriteService = permissionsWriteService;
            this.mediator = mediator;
            this.permissionsQueryService = permissionsQueryService;
        }

        /// <summary>
        /// Returns I.A. items of requested type.
        /// </summary>
        [ProducesResponseType(typeof(IEnumerable<DomainItemDTO>), 200)]
        [ServiceFilter(typeof(DomainLicenseAttribute))]
        [HttpGet("{domainType}")]
        public virtual async Task<IActionResult> GetDomains(
            string domainType,
            [Range(0, int.MaxValue)] int id,
            CancellationToken ct = default
        )
        {
            // The route segment is converted to a DomainType before the service call. The same
            // conversion is repeated in each action that takes {domainType}. The id parameter is
            // bound but not used in this method.
            var domainTypeEnum = DomainType.StringToType(domainType);
            var result = await Service.GetDomains(domainTypeEnum, ct);
            return Ok(result);
        }

        /// <summary>
        /// Unlike the overview and description actions, this one is guarded by
        /// DomainViewableAttribute instead of DomainViewPermissionAttribute and returns plain Ok.
        /// </summary>
        [ServiceFilter(typeof(DomainViewableAttribute))]
        [ProducesResponseType(typeof(DomainDTO), 200)]
        [HttpGet("{domainType}/{id}/page")]
        public async Task<IActionResult> GetPageData(
            string domainType,
            [Range(0, int.MaxValue)] int id,
            CancellationToken ct = default
        )
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            var result = await Service.GetPageData(id, domainTypeEnum, ct);
            return Ok(result);
        }


        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(DomainDTO), 200)]
        [HttpGet("{domainType}/{id}/overview")]
        public async Task<IActionResult> GetOverviewData(
            string domainType,
            [Range(0, int.MaxValue)] int id,
            CancellationToken ct = default
        )
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            var result = await Service.GetOverviewData(id, domainTypeEnum, ct);
            // The result is returned through the base OkWithSanitization rather than Ok, as are
            // the description and feedback results.
            return OkWithSanitization(result);
        }


        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(DescriptionDTO), 200)]
        [HttpGet("{id}/description")]
        public async Task<IActionResult> GetDescription(
            [Range(0, int.MaxValue)] int id,
            CancellationToken ct = default
        )
        {
            // This route has no {domainType} segment, so the service is called with the id alone.
            var result = await Service.GetDescription(id, ct);
            return OkWithSanitization(result);
        }


        [ServiceFilter(typeof(DomainCommunityViewPermissionAttribute))]
        [ProducesResponseType(typeof(IEnumerable<CommunityObjectDTO>), 200)]
        [HttpGet("feedback/{id}")]
        public virtual async Task<IActionResult> Get(
            [Range(0, int.MaxValue)] int id,
            [FromQuery] CollectionFeedbackParameters parameters = null,
            CancellationToken ct = default
        )
        {
            // The cancellation token is not passed here, unlike the count endpoint below, which
            // uses the same parameters.
            var result = await Service.GetFeedback(id, parameters);
            return OkWithSanitization(result);
        }

        [ServiceFilter(typeof(DomainCommunityViewPermissionAttribute))]
        [ProducesResponseType(typeof(FeedbackCountsDTO), 200)]
        [HttpGet("feedbackCount/{id}")]
        public async Task<IActionResult> GetFeedbackCount(
            [Range(0, int.MaxValue)] int id,
            [FromQuery] CollectionFeedbackParameters parameters = null,
            CancellationToken ct = default
        )
        {
            // This action takes the same id and CollectionFeedbackParameters as the feedback list
            // above, so the counts describe the same filtered set.
            var result = await Service.GetFeedbackCount(id, parameters, ct);
            return Ok(result);
        }

        [ProducesResponseType(typeof(bool), 200)]
        [HttpGet("{id}/has-permission")]
        public async Task<IActionResult> HasPermission(
            [Range(0, int.MaxValue)] int id,
            [FromQuery] RoleActionType.RoleAction roleAction
        )
        {
            // No ServiceFilter guards this action or the two below, only the class-level
            // [Authorize]. The answer depends on the roleAction value bound from the query string.
            var result = await Service.HasPermission(id, roleAction);
            return Ok(result);
        }


        [HttpGet("{id}/permissions")]
        public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int id)
        {
            // Returns the current user's role actions for the domain, as computed by the service.
            var result = await Service.GetUserRoleActions(id);
            return Ok(result);
        }

        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(CollectionDTO<LinkedAssetsDTO>), 200)]
        [HttpGet("{domainType}/{id}/linkedAssets/{objectType}")]
        public async Task<IActionResult> GetLinkedAssets(
            [FromRoute, Range(0, int.MaxValue)] int id,
            [FromQuery] GetAssetsRequest getAssetsRequest,
            CancellationToken ct = default
        )
        {
            // The route id and the query-bound request are combined into one GetAssetsQuery. The
            // count endpoint builds the query the same way, so a page of assets and its total use
            // identical filters.
            var query = new GetAssetsQuery(id, getAssetsRequest);
            var result = await Service.GetLinkedAssets(query, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(int), 200)]
        [HttpGet("{domainType}/{id}/linkedAssets/{objectType}/count")]
        public async Task<IActionResult> GetLinkedAssetsCount(
            [FromRoute, Range(0, int.MaxValue)] int id,
            [FromQuery] GetAssetsRequest getAssetsRequest,
            CancellationToken ct = default
        )
        {
            // Same query construction as GetLinkedAssets, so the count matches the list it
            // accompanies.
            var query = new GetAssetsQuery(id, getAssetsRequest);
            var result = await Service.GetLinkedAssetsCount(query, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(List<ContainerLink>), 200)]
        [HttpGet("{domainType}/{id}/links")]
        public async Task<IActionResult> GetLinks(
            string domainType,
            [Range(0, int.MaxValue)] int id,
            CancellationToken ct = default
        )
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            var result = await Service.GetLinks(domainTypeEnum, id, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(IEnumerable<ObjectLinkDTO>), 200)]
        [HttpGet("{domainType}/{id}/linkedAssetTypes")]
        public async Task<IActionResult> GetLinkedAssetTypes(
            string domainType,
            [Range(0, int.MaxValue)] int id,
            [FromQuery] bool includeNestedAreas,
            CancellationToken ct = default
        )
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            // includeNestedAreas is a plain bool from the query string, so it binds as false when
            // omitted.
            var result = await Service.GetLinkedAssetTypes(domainTypeEnum, id, includeNestedAreas, ct);
            return Ok(result);
        }


        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [ProducesResponseType(typeof(IEnumerable<LinkedAssetsDTO>), 200)]
        [HttpGet("{id}/importantAssets")]
        public async Task<IActionResult> GetImportantAssets(
            [Range(0, int.MaxValue)] int id,
            [FromQuery] bool includeNestedAreas,
            CancellationToken ct = default
        )
        {
            // The same includeNestedAreas flag is passed straight to the service. The domainType
            // segment is absent from this route.
            var result = await Service.GetImportantAssets(id, includeNestedAreas, ct);
            return Ok(result);
        }

        /// <summary>
        /// Gets schema updates for specified domain.
        /// </summary>
        [ProducesResponseType(typeof(IEnumerable<SchemaUpdateDTO>), 200)]
        [ServiceFilter(typeof(DomainSchemaChangesViewAttribute))]
        [HttpGet("{objectId}/schema-updates")]
        public async Task<IActionResult> GetSchemaUpdates(
            [Range(0, int.MaxValue)] int objectId,
            [FromQuery] OffsetLimitParameters parameters = null,
            [FromQuery] bool? includeNestedContainers = false,
            CancellationToken ct = default
        )
        {
            // includeNestedContainers is nullable with a default of false. GetValueOrDefault turns
            // an explicit null into false, so the service always receives a definite bool.
            // parameters may stay null when no offset or limit is supplied.
            var result = await schemaUpdatesService.GetSchemaUpdates(objectId, includeNestedContainers.GetValueOrDefault(), parameters, ct);
            return Ok(result);
        }


        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [HttpGet("{id}/users-with-permissions"), ProducesResponseType(typeof(IEnumerable<PermittedUserDTO>), 200)]
        public async Task<IActionResult> GetUsersAndGroupsDomainPermissions(int id)
        {
            // The permission listing comes from the permissions read service rather than the
            // domain service. It is guarded only by view permission, not by DomainAdminAttribute.
            var result = await permissionsReadService.GetUsersAndGroupsDomainPermissions(id);
            return Ok(result);
        }

        [HttpGet("can-add-new-domain")]
        public async Task<IActionResult> CanAddNewDomain()
        {
            // No ServiceFilter or route id is used; the service decides for the current request
            // alone.
            var result = await Service.CanAddNewDomain();
            return Ok(result);
        }

        [ProducesResponseType(typeof(DatabaseDTO), 200)]
        [ServiceFilter(typeof(AdminAttribute))]
        [HttpGet("all")]
        public virtual async Task<IActionResult> Get(CancellationToken ct = default)
        {
            // Only this listing of every domain is guarded by AdminAttribute. It shares the name
            // Get with the feedback action but differs by route and parameters.
            var result = await Service.GetAll(ct);
            return Ok(result);
        }

        /// <summary>
        /// Same `as`-cast pattern as Service, here narrowing the base write service to
        /// IDomainWriteService for the write actions below.
        /// </summary>
        new IDomainWriteService WriteService => base.WriteService as IDomainWriteService;

        [ServiceFilter(typeof(AddContainerPermissionAttribute))]
        [ProducesResponseType(typeof(int), 200)]
        [HttpPost]
        public async Task<IActionResult> Add([Required, FromForm]DomainCreateDTO domainCreateDto, CancellationToken cancellationToken)
        {
            // The DTO is bound from form fields and must be present because of [Required]. The
            // returned value is sent back with 200.
            var result = await WriteService.AddAsync(domainCreateDto, cancellationToken);
            return Ok(result);
        }

        [ServiceFilter(typeof(DomainEditPermissionAttribute))]
        [ProducesResponseType(typeof(void), 200)]
        [HttpPost("{id}/put-description")]
        public async Task<IActionResult> UpdateDescription([Range(0, int.MaxValue)] int id, [FromForm] string description)
        {
            // The write is awaited before responding, so the client gets 204 No Content only after
            // UpdateDescription completes.
            await WriteService.UpdateDescription(id, description);
            return NoContent();
        }

        [ServiceFilter(typeof(DomainEditPermissionAttribute))]
        [ProducesResponseType(typeof(void), 200)]
        [HttpPost("{id}/put-title")]
        public async Task<IActionResult> UpdateTitle([Range(0, int.MaxValue)] int id, [FromForm, Required, StringLength(80)] string title)
        {
            // [Required] rejects a missing or empty title and StringLength(80) rejects longer
            // ones, both with 400 before this call. For example, an 81-character title never
            // reaches UpdateTitle.
            await WriteService.UpdateTitle(id, title);
            return NoContent();
        }

        [ServiceFilter(typeof(DomainMarkObjectImportantPermissionAttribute))]
        [ProducesResponseType(typeof(void), 200)]
        [HttpPost("mark-object-important")]
        public async Task<IActionResult> MarkObjectImportant([FromBody] MarkLinkImportantCommand command)
        {
            // The command comes from the JSON body. Which link is marked is decided inside the
            // command, not by a route id.
            await WriteService.MarkDomainLinkImportant(command);
            return NoContent();
        }

        [ServiceFilter(typeof(DomainLinkObjectsPermissionAttribute))]
        [ProducesResponseType(typeof(void), 200)]
        [HttpPost("link-objects")]
        public async Task<IActionResult> LinkObjects([FromBody] LinkObjectsCommand command)
        {
            // Like MarkObjectImportant, this passes the body command through unchanged and answers
            // 204 on success.
            await WriteService.LinkObjects(command);
            return NoContent();
        }

        /// <summary>
        /// Unlike the other linking actions, this one is guarded by
        /// ObjectLinkContainersPermissionAttribute from the Object namespace.
        /// </summary>
        [ServiceFilter(typeof(ObjectLinkContainersPermissionAttribute))]
        [ProducesResponseType(typeof(LinkContainersCommandResponse), 200)]
        [HttpPost("link-containers")]
        public async Task<ActionResult<LinkContainersCommandResponse>> LinkContainers([FromBody] LinkContainersCommand command)
        {
            // Unlike the other link actions, this returns the service's
            // LinkContainersCommandResponse with 200 instead of 204.
            var result = await WriteService.LinkContainers(command);
            return Ok(result);
        }

        [HttpPost("{id}/create-user-permission"), ServiceFilter(typeof(DomainAdminAttribute))]
        [ProducesResponseType(typeof(int), 200)]
        public async Task<IActionResult> CreateUserPermission(int id, [FromForm] PermissionCreateDTO permission)
        {
            // The route id and the fixed "DOMAIN" type overwrite whatever the form supplied. The
            // new permission is therefore always attached to the domain that DomainAdminAttribute
            // checked, with the domain id stored in DatabaseId.
            permission.DatabaseId = id;
            permission.ObjectType = "DOMAIN";
            var result = await permissionsWriteService.AddUserPermissionAsync(permission);
            return Ok(result);
        }

        [HttpPost("{id}/delete-user-permission/{permissionId}"), ServiceFilter(typeof(DomainAdminAttribute))]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> DeletePermission(int id, int permissionId)
        {
            // Deletion proceeds only if a permission with this id exists for this domain:
            // DatabaseId equal to the route id and ObjectType "DOMAIN". Otherwise the action
            // returns 404. This keeps the DomainAdminAttribute check on the route id tied to the
            // permission being removed. AnyAsync from Entity Framework Core runs this as an
            // existence query.
            if (!await permissionsQueryService.GetPermissionsWithGroups().AnyAsync(x => x.PermissionId == permissionId && x.DatabaseId == id && x.ObjectType == "DOMAIN"))
                return NotFound();
            // Reached only after the ownership check above, so DeleteAsync is called with an id
            // known to belong to this domain.
            await permissionsWriteService.DeleteAsync(permissionId);
            return Ok();
        }

        [HttpPost("{id}/delete")]
        public async Task<IActionResult> Delete(int id, CancellationToken cancellationToken)
        {
            // Deletion goes through MediatR as a DeleteDomainCommand rather than through
            // WriteService. There is no ServiceFilter on this action; any checks happen in the
            // command's handler.
            var result = await mediator.Send(new DeleteDomainCommand(id), cancellationToken);
            // The ToActionResult extension turns the command result into the response, with OK
            // passed as the status argument.
            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
