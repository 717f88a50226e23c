/*
 * Decides whether the current caller holds given role actions, and lists the actions it holds. For
 * API clients the answer comes from the client's own roles through the current-user service. For
 * everyone else it comes from global permissions loaded through the unit of work and checked by
 * RoleActionPermissionChecker. The three current-user methods each test IsApiClient first, so API
 * clients never reach the global permission repository. A separate method queries the EF context
 * directly to build a per-action 0/1 map for a license id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;
using System.Collections.Generic;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence;
using Brivitro.Repository.Services.Settings;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using System;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Application.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects
{
    /// <summary>
    /// Permission service based on SQL Server and EF database.
    /// </summary>
    public class PermissionService : IPermissionService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly IUnitOfWork unitOfWork;

        public PermissionService(ICurrentUserService currentUserService, RepositoryDbContext repositoryDbContext, IUnitOfWork unitOfWork)
        {
            this.currentUserService = currentUserService;
            this.repositoryDbContext = repositoryDbContext;
            this.unitOfWork = unitOfWork;
        }

        public async Task<bool> IsUserPermittedAsync(params RoleAction[] roleActions)
        {
            if (currentUserService.IsApiClient)
            {
                // All over an empty array returns true, so an API client asking with no actions is
                // permitted.
                return roleActions.All(roleAction => currentUserService.IsApiClientInRole(roleAction));
            }

            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync();
            // The checker returns a pair: whether every requested action is granted, and which
            // requested actions could not be verified. Only the first is used here.
            var (allPermissionAssigned, _) = RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, roleActions);
            return allPermissionAssigned;
        }

        public async Task<bool> IsUserAnyPermittedAsync(params RoleAction[] roleActions)
        {
            if (currentUserService.IsApiClient)
            {
                // Any over an empty array returns false, the opposite of IsUserPermittedAsync for
                // the same empty input.
                return roleActions.Any(roleAction => currentUserService.IsApiClientInRole(roleAction));
            }

            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync();
            // The caller is permitted when fewer actions stay unverified than were asked for. For
            // example, with 3 requested and 2 unverified the result is true. With no actions
            // requested, 0 < 0 gives false.
            var (_, unverifiedPermissions) = RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, roleActions);
            // if got same count of permissions as parameters it means there is no permission
            return unverifiedPermissions.Length < roleActions.Length;
        }

        public async Task<IEnumerable<RoleAction>> GetAllPermissionsAsync()
        {
            if (currentUserService.IsApiClient)
            {
                return currentUserService.GetApiClientRoles();
            }

            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync();
            // A null result means no global permission record was loaded, so an empty sequence is
            // returned instead of calling GetValidActions.
            if (permissions == null)
            {
                return Enumerable.Empty<RoleAction>();
            }
            return permissions.GetValidActions();
        }

        public async Task<Dictionary<string, int>> GetRoleActionsWithPermissionAssignmentByLicenseIdAsync(int licenseId, CancellationToken ct)
        {
            // && binds tighter than ||, so a permission counts if it is a USER row for licenseId,
            // or a GROUP row whose group has licenseId as a member in UsersUserGroups. Distinct
            // removes codes reached through several roles or groups, and the filter runs as one
            // database query.
            var actionCodes = await repositoryDbContext.RoleActions
                .Where(ra =>
                    ra.Role.Permissions
                        .Any(p => p.UserType == "USER"
                            && p.UserId == licenseId
                            || (p.UserType == "GROUP"
                                && repositoryDbContext.UsersUserGroups.Any(uug => uug.UserGroupId == p.UserGroupId && uug.UserId == licenseId)
                            )
                        )
                )
                .Select(ra => ra.ActionCode)
                .Distinct()
                .ToListAsync(ct);

            // Every RoleAction value becomes a key through TypeToString. The value is 1 when that
            // string is among the loaded action codes and 0 otherwise, so actions without any
            // assignment still appear in the map.
            return Enum.GetValues<RoleAction>()
                .ToDictionary(TypeToString, role => actionCodes.Contains(TypeToString(role)) ? 1 : 0);
        }

    }
}
