/*
 * Exposes HTTP endpoints under api/Areas for reading, editing, linking and deleting areas and for
 * managing the per-area user permissions. Each action binds route, query or form values and hands
 * them to a service. Most reads and writes go to the area services held by the base controller;
 * the rest go to the schema-updates service, the three permissions services or MediatR. The
 * action's own result is returned largely unchanged. Access checks run per action through
 * ServiceFilter attributes, which are resolved from dependency injection, on top of the class-wide
 * [Authorize]. Some reads go out through OkWithSanitization rather than Ok.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.CommunityView;
using Brivitro.Api.Attributes.DocumentationEditPermission.Area;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Api.Controllers.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Areas.Commands.DeleteArea;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Requests;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.ValidationAttributes;
using Brivitro.Shared.Enums;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ResultExtensions = Brivitro.Api.Extensions.ResultExtensions;

namespace Brivitro.Api.Controllers.Api.Areas
{
    /// <summary>
    /// [Authorize] means every action needs an authenticated caller, including those with no
    /// ServiceFilter. Under [ApiController], a failed validation attribute such as [Range] or
    /// [Required] on a parameter yields an automatic 400 before the action body runs.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class AreasController : CustomFieldsController
    {
        /// <summary>
        /// Schema-change history is read through this service rather than the area service; only
        /// GetSchemaUpdates uses it.
        /// </summary>
        private readonly IAreaSchemaUpdatesService areaSchemaUpdatesService;
        /// <summary>
        /// Holds the permissions read service despite the shorter name; only
        /// GetUsersAndGroupsAreaPermissions uses it.
        /// </summary>
        private readonly IPermissionsReadService permissionsService;
        private readonly IMediator mediator;
        private readonly IPermissionsWriteService permissionsWriteService;
        /// <summary>
        /// Supplies the queryable permission set that the permission-delete action checks before
        /// removing anything.
        /// </summary>
        private readonly IPermissionsQueryService permissionsQueryService;

        /// <summary>
        /// The two area services go to the base controller, which stores them; the Service and
        /// WriteService properties below read them back.
        /// </summary>
        public AreasController(
            IAreaService areaService,
            IAreaWriteService areaWiteService,
            IAreaSchemaUpdatesService areaSchemaUpdatesService,
            IPermissionsReadService permissionsReadService,
            IPermissionsWriteService permissionsWriteService,
            IMediator mediator,
            IPermissionsQueryService permissionsQueryService
        )
            : base(areaService, areaWiteService)
        {
            this.areaSchemaUpdatesService = areaSchemaUpdatesService;
            this.permissionsService = permissionsReadService;
            this.permissionsWriteService = permissionsWriteService;
            this.mediator = mediator;
            this.permissionsQueryService = permissionsQueryService;
        }

        /// <summary>
        /// Hides the base property and narrows it to IAreaService with "as". That yields null if
        /// the stored object does not implement the interface, so every action using Service
        /// depends on the base keeping the instance passed in here.
        /// </summary>
        IAreaService Service => base.Service as IAreaService;
        /// <summary>
        /// Same narrowing for writes; Add, UpdateDescription, UpdateTitle, MarkObjectImportant and
        /// LinkObjects all go through it.
        /// </summary>
        IAreaWriteService WriteService => base.WriteService as IAreaWriteService;

        /// <summary>
        /// Guarded by AreaViewableAttribute, unlike the other area reads, which use
        /// AreaViewPermissionAttribute. The result goes out through plain Ok, not
        /// OkWithSanitization.
        /// </summary>
        [ServiceFilter(typeof(AreaViewableAttribute))]
        [HttpGet("{domainType}/{areaId}/page")]
        [ProducesResponseType(typeof(AreaDTO), 200)]
        public virtual async Task<IActionResult> GetPageData(string domainType,
            [Range(0, int.MaxValue)] int areaId,
            CancellationToken ct = default)
        {
            // The domainType route segment is converted to the typed value the service expects;
            // the raw string is not passed on.
            var domainTypeEnum = DomainType.StringToType(domainType);
            var area = await Service.GetPageData(areaId, domainTypeEnum, ct);

            return Ok(area);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{domainType}/{areaId}/overview")]
        [ProducesResponseType(typeof(AreaDTO), 200)]
        public virtual async Task<IActionResult> GetOverviewData(string domainType,
            [Range(0, int.MaxValue)] int areaId,
            CancellationToken ct = default)
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            var area = await Service.GetOverviewData(areaId, domainTypeEnum, ct);

            // Overview data is returned via OkWithSanitization, the base helper, rather than Ok.
            return OkWithSanitization(area);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/description")]
        [ProducesResponseType(typeof(DescriptionDTO), 200)]
        public virtual async Task<IActionResult> GetDescription(
            [Range(0, int.MaxValue)] int areaId, CancellationToken ct = default)
        {
            // Needs no domain type, unlike the page and overview reads; only the area id picks the
            // description.
            var area = await Service.GetDescription(areaId, ct);

            return OkWithSanitization(area);
        }

        /// <summary>
        /// Feedback endpoints use the community-view filter rather than the area-view one.
        /// </summary>
        [ServiceFilter(typeof(AreaCommunityViewPermissionAttribute))]
        [HttpGet("feedback/{areaId}")]
        [ProducesResponseType(typeof(IEnumerable<CommunityObjectDTO>), 200)]
        public virtual async Task<IActionResult> Get(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] CollectionFeedbackParameters parameters = null,
            CancellationToken ct = default)
        {
            // Paging and filter options come from the query string into
            // CollectionFeedbackParameters and are passed through unchanged.
            var comments = await this.Service
                .GetFeedback(areaId, parameters);

            return OkWithSanitization(comments);
        }

        [ServiceFilter(typeof(AreaCommunityViewPermissionAttribute))]
        [HttpGet("feedbackCount/{areaId}")]
        [ProducesResponseType(typeof(FeedbackCountsDTO), 200)]
        public virtual async Task<IActionResult> GetFeedbackCount(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] CollectionFeedbackParameters parameters = null,
            CancellationToken ct = default)
        {
            // Returns only counts, so the result goes out through plain Ok.
            var count = await this.Service
                .GetFeedbackCount(areaId, parameters, ct);

            return Ok(count);
        }

        /// <summary>
        /// Has no ServiceFilter: any authenticated user can ask whether they hold the given role
        /// action on the area. The answer comes back as a bare boolean.
        /// </summary>
        [HttpGet("{areaId}/has-permission")]
        [ProducesResponseType(typeof(bool), 200)]
        public async Task<IActionResult> HasPermission(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] RoleActionType.RoleAction roleAction)
        {
            // The service decides the answer; the requested action is bound from the roleAction
            // query value.
            var permission = await this.Service.HasPermission(areaId, roleAction);

            return Ok(permission);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/permissions")]
        [ProducesResponseType(typeof(RoleActionType.RoleAction[]), 200)]
        public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int areaId)
        {
            // Returns every role action the current user holds on the area, as an array, rather
            // than testing a single one.
            var permissions = await this.Service.GetUserRoleActions(areaId);

            return Ok(permissions);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{domainType}/{areaId}/linkedAssetTypes")]
        [ProducesResponseType(typeof(IEnumerable<ObjectLinkDTO>), 200)]
        public virtual async Task<IActionResult> GetLinkedAssetTypes(
            string domainType,
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] bool includeNestedAreas,
            CancellationToken ct = default)
        {
            // includeNestedAreas is bound from the query; when the caller omits it, it is false.
            var domainTypeEnum = DomainType.StringToType(domainType);
            var objects = await Service.GetLinkedAssetTypes(domainTypeEnum, areaId, includeNestedAreas, ct);

            return Ok(objects);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/importantAssets")]
        [ProducesResponseType(typeof(IEnumerable<LinkedAssetsDTO>), 200)]
        public async Task<IActionResult> GetImportantAssets([Range(0, int.MaxValue)] int areaId,
            [FromQuery] bool includeNestedAreas,
            CancellationToken ct = default)
        {
            // No domain type is involved here, unlike GetLinkedAssetTypes.
            var objects = await Service.GetImportantAssets(areaId, includeNestedAreas, ct);

            return Ok(objects);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{domainType}/{areaId}/links")]
        [ProducesResponseType(typeof(List<ContainerLink>), 200)]
        public virtual async Task<IActionResult> GetLinks(
            string domainType,
            [Range(0, int.MaxValue)] int areaId,
            CancellationToken ct = default)
        {
            var domainTypeEnum = DomainType.StringToType(domainType);
            var links = await Service.GetLinks(domainTypeEnum, areaId, ct);

            return Ok(links);
        }

        /// <summary>
        /// The route template contains domainType and objectType, but neither is a parameter of
        /// this action. Only areaId and the query-bound request reach GetAssetsQuery.
        /// </summary>
        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{domainType}/{areaId}/linkedAssets/{objectType}")]
        public virtual async Task<IActionResult> GetLinkedAssets(
            [FromRoute][Range(0, int.MaxValue)] int areaId,
            [FromQuery] GetAssetsRequest getAssetsRequest,
            CancellationToken ct = default)
        {
            // The query pairs the area id with the caller's request; the count endpoint below
            // builds the same query, so a list and its count are filtered the same way.
            var query = new GetAssetsQuery(areaId, getAssetsRequest);
            var response = await Service.GetLinkedAssets(query, ct);

            return Ok(response);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{domainType}/{areaId}/linkedAssets/{objectType}/count")]
        public virtual async Task<IActionResult> GetLinkedAssetsCount(
            [FromRoute][Range(0, int.MaxValue)] int areaId,
            [FromQuery] GetAssetsRequest getAssetsRequest,
            CancellationToken ct = default)
        {
            var query = new GetAssetsQuery(areaId, getAssetsRequest);
            var response = await Service.GetLinkedAssetsCount(query, ct);

            return Ok(response);
        }

        /// <summary>
        /// Uses the schema-changes filter, and the route names the id objectId rather than areaId.
        /// </summary>
        [ServiceFilter(typeof(AreaSchemaChangesViewAttribute))]
        [HttpGet("{objectId}/schema-updates")]
        [ProducesResponseType(typeof(SchemaUpdateDTO), 200)]
        public virtual async Task<IActionResult> GetSchemaUpdates(
            [Range(0, int.MaxValue)] int objectId,
            [FromQuery] OffsetLimitParameters parameters = null,
            [FromQuery] bool? includeNestedContainers = false,
            CancellationToken ct = default)
        {
            // GetValueOrDefault turns an explicit null into false, so omitting the flag and
            // sending no value both mean only this area's own changes are read.
            var schema = await areaSchemaUpdatesService.GetSchemaUpdates(
                objectId,
                includeNestedContainers.GetValueOrDefault(),
                parameters,
                ct
            );

            return Ok(schema);
        }

        /// <summary>
        /// The [Required] and DatabaseStringObjectTypeValidation attributes run before the body;
        /// this code depends on them to reject values StringToType cannot map.
        /// </summary>
        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/diagram")]
        [ProducesResponseType(typeof(SchemaUpdateDTO), 200)]
        public virtual async Task<IActionResult> GetDiagramData(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery][Required][DatabaseStringObjectTypeValidation] string objectType,
            CancellationToken ct = default)
        {
            // .Value throws InvalidOperationException if StringToType returns null, so only
            // strings that passed validation should reach this line.
            var data = await this.Service.GetDiagramData(
                areaId,
                SharedObjectTypeEnum.StringToType(objectType).Value,
                ct
            );

            return Ok(data);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/relationships/referencing")]
        [ProducesResponseType(typeof(CollectionDTO<RelationshipDTO>), 200)]
        public virtual async Task<IActionResult> GetRelationshipsReferencing(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] RelationshipsJoinsEnum.RelationshipsJoins[] join = null,
            CancellationToken ct = default)
        {
            // Referencing and Referenced differ only in the RelationshipTypeEnum passed. Both pass
            // null for the fourth argument and forward the optional join array unchanged.
            var data = await this.Service.GetRelationships(
                RelationshipTypeEnum.Referencing,
                areaId,
                join,
                null,
                ct
            );

            // A null result from the service becomes 204 No Content instead of a 200 with a null
            // body.
            if (data == null)
            {
                return NoContent();
            }

            return Ok(data);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/relationships/referenced")]
        [ProducesResponseType(typeof(CollectionDTO<RelationshipDTO>), 200)]
        public virtual async Task<IActionResult> GetRelationshipsReferenced(
            [Range(0, int.MaxValue)] int areaId,
            [FromQuery] RelationshipsJoinsEnum.RelationshipsJoins[] join = null,
            CancellationToken ct = default)
        {
            var data = await this.Service.GetRelationships(
                RelationshipTypeEnum.Referenced,
                areaId,
                join,
                null,
                ct
            );

            // Same null-to-204 mapping as the referencing endpoint.
            if (data == null)
            {
                return NoContent();
            }

            return Ok(data);
        }

        /// <summary>
        /// The ERD endpoint is guarded by its own documentation-view filter rather than the
        /// area-view filter.
        /// </summary>
        [HttpGet("{areaId}/erd")]
        [ServiceFilter(typeof(ERDDocumentationViewPermissionAttribute))]
        public virtual async Task<IActionResult> GetErd([Range(0, int.MaxValue)] int areaId, CancellationToken ct = default)
        {
            var erd = await Service.GetErd(areaId, ct);

            return Ok(erd);
        }

        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("{areaId}/users-with-permissions")]
        public async Task<IActionResult> GetUsersAndGroupsAreaPermissions(int areaId)
        {
            // areaId carries no [Range] here; the value goes straight to the permissions read
            // service.
            var data = await permissionsService.GetUsersAndGroupsAreaPermissions(areaId);

            return Ok(data);
        }

        /// <summary>
        /// The new area is bound from form fields; the response body is the id returned by
        /// AddAsync.
        /// </summary>
        [ServiceFilter(typeof(AreaAddPermissionAttribute))]
        [HttpPost]
        [ProducesResponseType(typeof(int), 200)]
        public async Task<IActionResult> Add([Required][FromForm] AreaCreateDTO areaCreateDTO,
            CancellationToken cancellationToken)
        {
            // The cancellation token reaches the service only here among the write actions.
            var id = await WriteService.AddAsync(areaCreateDTO, cancellationToken);

            return Ok(id);
        }

        [ServiceFilter(typeof(AreaEditPermissionAttribute))]
        [HttpPost("{areaId}/put-description")]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> UpdateDescription([Range(0, int.MaxValue)] int areaId,
            [FromForm] string description)
        {
            // description has no length limit; title below is capped at 80 characters. Both
            // succeed with 204 and no body.
            await WriteService.UpdateDescription(areaId, description);
            return NoContent();
        }

        [ServiceFilter(typeof(AreaEditPermissionAttribute))]
        [HttpPost("{areaId}/put-title")]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> UpdateTitle([Range(0, int.MaxValue)] int areaId,
            [FromForm][Required][StringLength(80)] string title)
        {
            await WriteService.UpdateTitle(areaId, title);
            return NoContent();
        }

        /// <summary>
        /// The command arrives as a JSON body, not as route values, so no areaId appears in the
        /// route.
        /// </summary>
        [ServiceFilter(typeof(AreaMarkObjectImportantPermissionAttribute))]
        [HttpPost("mark-object-important")]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> MarkObjectImportant([FromBody] MarkLinkImportantCommand command)
        {
            await WriteService.MarkAreaLinkImportant(command);
            return NoContent();
        }

        [ServiceFilter(typeof(AreaLinkObjectsPermissionAttribute))]
        [HttpPost("link-objects")]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> LinkObjects([FromBody] LinkObjectsCommand command)
        {
            // Linking also takes the whole command from the JSON body and returns 204 when done.
            await WriteService.LinkObjects(command);
            return NoContent();
        }

        /// <summary>
        /// Only callers with the area admin role pass the filter.
        /// </summary>
        [ServiceFilter(typeof(AreaAdminRoleAttribute))]
        [HttpPost("{areaId}/create-user-permission")]
        [ProducesResponseType(typeof(int), 200)]
        public async Task<IActionResult> CreateUserPermission(int areaId, [FromForm] PermissionCreateDTO permission)
        {
            // DatabaseId and ObjectType are overwritten from the route, so whatever the form sent
            // for them is ignored. The new permission is always tied to this area with the "AREA"
            // object type.
            permission.DatabaseId = areaId;
            permission.ObjectType = "AREA";
            var permissionId = await this.permissionsWriteService.AddUserPermissionAsync(permission);

            return Ok(permissionId);
        }

        [ServiceFilter(typeof(AreaAdminRoleAttribute))]
        [HttpPost("{areaId}/delete-user-permission/{permissionId}")]
        [ProducesResponseType(typeof(void), 200)]
        public async Task<IActionResult> Delete(int areaId, int permissionId)
        {
            // Deletes only a permission that belongs to this area with object type "AREA". For
            // example, a permission 7 that belongs to area 3 requested through area 5 yields 404,
            // so the admin check on areaId covers the permission actually removed.
            if (!await permissionsQueryService.GetPermissionsWithGroups().AnyAsync(x => x.PermissionId == permissionId && x.DatabaseId == areaId && x.ObjectType == "AREA"))
                return NotFound();
            // Deletion is by permission id alone; the check above is what ties it to the area.
            await this.permissionsWriteService.DeleteAsync(permissionId);

            return Ok();
        }

        /// <summary>
        /// Overloads Delete by name, but the route differs. There is no ServiceFilter, only the
        /// class-wide [Authorize], and the work is sent as DeleteAreaCommand through MediatR.
        /// </summary>
        [HttpPost("{id}/delete")]
        public async Task<IActionResult> Delete(int id, CancellationToken cancellationToken)
        {
            var response = await mediator.Send(new DeleteAreaCommand(id), cancellationToken);
            // The handler's response is turned into an action result through ResultExtensions,
            // with 200 given as the status code.
            return response.ToActionResult(HttpStatusCode.OK);
        }
    }
}
