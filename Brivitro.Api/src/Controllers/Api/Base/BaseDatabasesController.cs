/*
 * Abstract ASP.NET Core controller base with database-level endpoints: listing databases, schema
 * updates, permission checks and management, feedback, title/name/description edits, and
 * Sieve-driven table queries. Each action hands its route and query values to a service and wraps
 * what comes back in Ok, or in OkWithSanitization for feedback and description. Authorization is
 * declared per action through ServiceFilter attributes resolved from dependency injection, and
 * several actions carry none. The typed Service and WriteService are recovered by casting the base
 * class's services. The three protected service fields are never assigned in this class, so a
 * derived controller has to set them before the actions that use them run.
 */
using Brivitro.Api.Attributes;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.CommunityView;
using Brivitro.Api.Attributes.DocumentationEditPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.Database;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Api.Controllers.Base;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Parameters;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Base
{
    /// <summary>
    /// Derives from CustomFieldsController, so it inherits that controller's custom-field endpoints
    /// and overrides UpdateCustomField to add a database edit check.
    /// </summary>
    public abstract class BaseDatabasesController : CustomFieldsController
    {
        /// <summary>
        /// Only GetUsersAndGroupsDatabasePermissions reads this; it stays null unless a derived
        /// constructor assigns it.
        /// </summary>
        protected IPermissionsReadService permissionsService;
        /// <summary>
        /// Only GetSchemaUpdates reads this; it stays null unless a derived constructor assigns it.
        /// </summary>
        protected IBasicDatabaseSchemaUpdatesService schemaUpdatesService;
        /// <summary>
        /// Only CreateUserPermission and Delete read this; it stays null unless a derived
        /// constructor assigns it.
        /// </summary>
        protected IPermissionsWriteService permissionsWriteService;

        /// <summary>
        /// Both services go to the base class unchanged; the database-specific interfaces are
        /// obtained later by casting.
        /// </summary>
        protected BaseDatabasesController(IObjectCustomFields service, ICustomFieldsWriteMarkerService writeService) : base(service, writeService)
        {
        }

        /// <summary>
        /// The `as` cast yields null when the injected write service does not implement
        /// IBaseDatabasesWriteService, so the injected instance must implement it for UpdateTitle,
        /// UpdateName and UpdateDescription to work.
        /// </summary>
        protected IBaseDatabasesWriteService WriteService => base.WriteService as IBaseDatabasesWriteService;
        /// <summary>
        /// `new` hides the base Service only for code typed as this class; a base-typed reference
        /// still gets the untyped service. The same `as`-cast rule applies: a non-matching service
        /// gives null.
        /// </summary>
        protected new IBaseDatabasesService Service => base.Service as IBaseDatabasesService;

        /// <summary>
        /// Gets a list of databases (only basic information) with any permission to <c>documentation view</c>.
        /// </summary>
        [ProducesResponseType(typeof(DatabaseDTO), StatusCodes.Status200OK)]
        [HttpGet("by-any-documentation-view")]
        public virtual async Task<IActionResult> GetListByAnyDocumentationView(CancellationToken ct = default)
        {
            // Has no ServiceFilter; which databases count as having documentation-view permission
            // is left to the service.
            var result = await Service.GetListByAnyDocumentationViewPermission(ct);
            return Ok(result);
        }

        /// <summary>
        /// Gets a list of databases (only basic information).
        /// </summary>
        [ProducesResponseType(typeof(DatabaseDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(AdminAttribute))]
        [HttpGet("all")]
        public virtual async Task<IActionResult> Get(CancellationToken ct = default)
        {
            // AdminAttribute restricts this full list to administrators, unlike the
            // documentation-view list above.
            var result = await Service.GetAllObjectsAsync(ct);
            return Ok(result);
        }

        /// <summary>
        /// Gets schema updates for given database.
        /// </summary>
        [ProducesResponseType(typeof(SchemaUpdateDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(DatabaseSchemaChangesViewAttribute))]
        [HttpGet("{id}/schema-updates")]
        public virtual async Task<IActionResult> GetSchemaUpdates([Range(0, int.MaxValue)] int id, [FromQuery] bool withChangesOnly, [FromQuery] OffsetLimitParameters parameters = default, CancellationToken ct = default)
        {
            // Range marks negative ids invalid during model validation; withChangesOnly and the
            // offset/limit paging go to the service unchanged.
            var result = await schemaUpdatesService.GetSchemaUpdates(id, withChangesOnly, parameters, ct);
            return Ok(result);
        }

        /// <summary>
        /// Returns information whether the current user has permissions for given object
        /// </summary>
        [HttpGet("{id}/has-permission")]
        public async Task<IActionResult> HasPermission([Range(0, int.MaxValue)] int id, [FromQuery] RoleAction roleAction)
        {
            // Has no ServiceFilter, so any caller can ask; the answer concerns the current user
            // and the requested RoleAction.
            var result = await Service.HasPermission(id, roleAction);
            return Ok(result);
        }

        /// <summary>
        /// Returns possible permissions levels for current user
        /// </summary>
        [HttpGet("{id}/permissions")]
        public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int id)
        {
            // Has no ServiceFilter; the service works out the permission levels for the current
            // user on this database.
            var result = await Service.GetPermissions(id);
            return Ok(result);
        }

        /// <summary>
        /// Gets a feedback object for given database in given page (Datasources, Databases, Databases details).
        /// </summary>
        [ProducesResponseType(typeof(IEnumerable<CommunityObjectDTO>), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(DatabaseCommunityViewPermissionAttribute))]
        [HttpGet("feedback/{id}")]
        public virtual async Task<IActionResult> Get([Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = default, [FromQuery] bool onlyForLookups = default, CancellationToken ct = default)
        {
            // Only this action and GetDescription use the base's sanitizing response; the count
            // endpoint below returns plain Ok.
            var result = await Service.GetFeedback(id, onlyForLookups, parameters, ct);
            return OkWithSanitization(result);
        }

        /// <summary>
        /// Gets gount of feedback objects for given database in given page (Datasources, Databases, Databases details).
        /// </summary>
        [ProducesResponseType(typeof(FeedbackCountsDTO), StatusCodes.Status200OK)]
        [ServiceFilter(typeof(DatabaseCommunityViewPermissionAttribute))]
        [HttpGet("feedbackCount/{id}")]
        public virtual async Task<IActionResult> GetCount([Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = default, [FromQuery] bool onlyForLookups = default, CancellationToken ct = default)
        {
            // Uses the same filter and parameters as the feedback list, so a client can send one
            // query string to both endpoints.
            var result = await Service.GetFeedbackCount(id, onlyForLookups, parameters, ct);
            return Ok(result);
        }

        /// <summary>
        /// Returns all users and groups for given object that have permissions.
        /// </summary>
        [HttpGet("{id}/users-with-permissions")]
        [ServiceFilter(typeof(DatabaseAdminRoleAttribute))]
        public async Task<IActionResult> GetUsersAndGroupsDatabasePermissions(int id)
        {
            // DatabaseAdminRoleAttribute gates this; the id goes straight to permissionsService
            // without the Range check the other actions use.
            var result = await permissionsService.GetUsersAndGroupsDatabasePermissions(id);
            return Ok(result);
        }

        /// <summary>
        /// Updates database title
        /// </summary>
        [ServiceFilter(typeof(DatabaseEditPermissionAttribute))]
        [HttpPost("{id}/put-title")]
        public async Task<IActionResult> UpdateTitle([FromForm, Required, StringLength(80)] string title, int id)
        {
            // Required and StringLength(80) limit the form value; the response is whatever title
            // the service returns, not the raw input.
            title = await WriteService.UpdateTitle(id, title);
            return Ok(title);
        }

        /// <summary>
        /// Updates database name
        /// </summary>
        [ServiceFilter(typeof(DatabaseEditPermissionAttribute))]
        [HttpPost("{id}/put-name")]
        public async Task<IActionResult> UpdateName([FromForm] string name, int id)
        {
            // Unlike title, name has no validation attributes here; the response is the value the
            // service returns.
            name = await WriteService.UpdateName(id, name);
            return Ok(name);
        }

        /// <summary>
        /// Updates database custom fields
        /// </summary>
        [ServiceFilter(typeof(DatabaseEditPermissionAttribute))]
        public override Task<IActionResult> UpdateCustomField([FromForm] string fieldName, [FromForm] string value, [FromForm] string objectClass, int id)
        {
            // Delegates to the base action unchanged; the override exists only to add the database
            // edit-permission filter.
            return base.UpdateCustomField(fieldName, value, objectClass, id);
        }
        /// <summary>
        /// Creates user permission
        /// </summary>
        [HttpPost("{id}/create-user-permission")]
        [ServiceFilter(typeof(DatabaseAdminRoleAttribute))]
        public async Task<IActionResult> CreateUserPermission(int id, [FromForm] PermissionCreateDTO permission)
        {
            // The route id overwrites any DatabaseId sent in the form, so the new permission
            // always targets the database that the admin filter checked.
            permission.DatabaseId = id;
            var result = await permissionsWriteService.AddUserPermissionAsync(permission);
            return Ok(result);
        }

        /// <summary>
        /// Deletes user permission
        /// </summary>
        [HttpPost("{id}/delete-user-permission/{permissionId}")]
        [ServiceFilter(typeof(DatabaseAdminRoleAttribute))]
        public async Task<IActionResult> Delete(int id, int permissionId)
        {
            // The route id only feeds the DatabaseAdminRoleAttribute check; the service call
            // receives permissionId alone.
            await permissionsWriteService.DeleteAsync(permissionId);
            return Ok();
        }

        /// <summary>
        /// Gets description of the object
        /// </summary>
        [ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
        [HttpGet("{id}/description")]
        public async Task<IActionResult> GetDescription([Range(0, int.MaxValue)] int id, CancellationToken ct)
        {
            // DatabaseViewPermissionAttribute gates reading, and the description goes out through
            // the sanitizing response.
            var result = await Service.GetDescription(id, ct);
            return OkWithSanitization(result);
        }

        /// <summary>
        /// Updates database description
        /// </summary>
        [ServiceFilter(typeof(DatabaseEditPermissionAttribute))]
        [HttpPost("{id}/put-description")]
        public async Task<IActionResult> UpdateDescription([FromForm] string description, int id)
        {
            // The response echoes the description the service returns after the update.
            description = await WriteService.UpdateDescription(id, description);
            return Ok(description);
        }

        /// <summary>
        /// Get tables for given database using Sieve.
        /// You can find Sieve implementation examples in the <a href="https://github.com/Biarity/Sieve">documentation</a>.
        /// </summary>
        [HttpGet("table-entities")]
        [ProducesResponseType(typeof(CollectionDTO<TablesEntityDTO>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetTablesSieve([FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            // There is no id in the route and no ServiceFilter; filtering, sorting and paging come
            // entirely from the SieveModel query values, such as page and pageSize.
            var result = await Service.GetTableEntities(sieveModel, ct);
            return Ok(result);
        }

        /// <summary>
        /// Gets count of tables for given database using Sieve.
        /// You can find Sieve implementation examples in the <a href="https://github.com/Biarity/Sieve">documentation</a>.
        /// </summary>
        [HttpGet("table-entities/count")]
        public async Task<IActionResult> GetTablesSieveCount([FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Takes the same SieveModel as GetTablesSieve, so a client can send one query string
            // to get both the page and the total.
            var result = await Service.GetTableEntitiesCount(sieveModel, ct);
            return Ok(result);
        }
    }
}
