/*
 * Checks permission requests and signals failure by throwing rather than by returning a result.
 * Duplicate user or group grants raise AlreadyExistsException, and unknown object types raise
 * BadRequestException. Removing the last admin raises a form error. The duplicate and admin checks
 * run their queries through the two injected query services.
 */
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Services.Validation
{
    public class PermissionValidationService : IPermissionValidationService
    {
        /// <summary>
        /// Object types accepted by ValidateObjectType; matching is exact and case-sensitive, so
        /// "database" or a null type is rejected.
        /// </summary>
        private readonly List<string> validObjectTypes = new List<string>
        {
            "REPOSITORY",
            "DATABASE",
            "REPORTING",
            "GLOSSARY",
            "DOMAIN",
            "AREA",
            "PORTAL_DASHBOARD_DATASET",
            "PORTAL_DASHBOARD"
        };
        private readonly IPermissionsQueryService permissionsQueryService;
        private readonly IAdminUsersQueryService adminUsersQueryService;

        public PermissionValidationService(IPermissionsQueryService permissionsQueryService, IAdminUsersQueryService adminUsersQueryService)
        {
            this.permissionsQueryService = permissionsQueryService;
            this.adminUsersQueryService = adminUsersQueryService;
        }

        public async Task GroupPermissionAlreadyExists(PermissionCreateDTO permissionCreateDTO)
        {
            // A missing EntityId is queried as group 0; the grant conflicts when any existing row
            // has the same group, role, object type and DatabaseId.
            var conflict = await permissionsQueryService.GetGroupPermission(permissionCreateDTO.EntityId.GetValueOrDefault(), permissionCreateDTO.RoleId, permissionCreateDTO.ObjectType, permissionCreateDTO.DatabaseId).AnyAsync();
            if (conflict)
            {
                throw new AlreadyExistsException($"Group ({permissionCreateDTO.EntityId}) already permitted.");
            }
        }

        public async Task UserPermissionAlreadyExists(PermissionCreateDTO permissionCreateDTO)
        {
            var conflict = await permissionsQueryService.GetUserPermission(permissionCreateDTO.EntityId.GetValueOrDefault(), permissionCreateDTO.RoleId, permissionCreateDTO.ObjectType, permissionCreateDTO.DatabaseId).AnyAsync();
            if (conflict)
            {
                throw new AlreadyExistsException($"User ({permissionCreateDTO.EntityId}) already permitted.");
            }
        }

        public async Task ValidateLastAdmin(int permissionId)
        {
            // The query service reports whether an admin would still exist after this permission
            // is removed; only a false answer blocks the removal.
            if (!await adminUsersQueryService.AnyAdminUsersOnPermissionRemove(permissionId))
            {
                // The failure is reported as a form error under the key "last_admin" rather than
                // as a plain exception message.
                var errors = new BrivitroFormErrorsException();
                errors.Add("last_admin", "At least one Admin must be left in the system.");
                errors.ThrowIfHasErrors();
            }
        }

        public void ValidateObjectType(string objectType)
        {
            if (!validObjectTypes.Contains(objectType))
            {
                throw new BadRequestException($"Invalid object type ({objectType}).");
            }
        }
    }
}
