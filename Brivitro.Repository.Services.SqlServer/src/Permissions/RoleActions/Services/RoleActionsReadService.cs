/*
 * Builds the grouped role-action view: every group in RoleActionType.groupsCollection gets each
 * action code mapped to it, and each code is flagged by whether the role already holds it. With no
 * role ID, all flags are false, because the new-role path reuses the existing-role path with an
 * empty list. With an ID, the role must exist, and its RoleActions rows are loaded once and
 * matched by action code. Within each group, actions end up ordered by display name.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.DTO;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.RoleActions.Services
{
    public class RoleActionsReadService : IRoleActionsReadService
    {
        private readonly IRoleActionsQueryService roleActionsQueryService;
        private readonly IRolesQueryService rolesQueryService;

        public RoleActionsReadService(IRoleActionsQueryService roleActionsQueryService, IRolesQueryService rolesQueryService)
        {
            this.roleActionsQueryService = roleActionsQueryService;
            this.rolesQueryService = rolesQueryService;
        }

        public async Task<IEnumerable<GroupedRoleActionsDTO>> GetContextedRoleActions(int? roleId = null)
        {
            // An unknown role is rejected before any grouping; Exists yields a row only for an
            // existing role, so AnyAsync returns false otherwise.
            if (roleId.HasValue && !await rolesQueryService.Exists(roleId.Value).AnyAsync())
            {
                throw new ObjectNotFoundException($"Invalid role ID ({roleId})");
            }

            var result = RoleActionType.groupsCollection.Select(x => new GroupedRoleActionsDTO(x)).ToList();
            if (!roleId.HasValue)
            {
                return GetNewRoleGroupedRoleActions(result);
            }

            var roleActions = await roleActionsQueryService.GetRoleActionsByRoleId(roleId.Value).ToListAsync();
            return GetExistingRoleGroupedRoleActions(result, roleActions);

        }

        private IEnumerable<GroupedRoleActionsDTO> GetNewRoleGroupedRoleActions(List<GroupedRoleActionsDTO> result)
        {
            return GetExistingRoleGroupedRoleActions(result, new List<EntityFrameworkModel.Models.RoleActions>());
        }

        private IEnumerable<GroupedRoleActionsDTO> GetExistingRoleGroupedRoleActions(List<GroupedRoleActionsDTO> result, List<EntityFrameworkModel.Models.RoleActions> roleActions)
        {
            foreach (var group in result)
            {
                foreach (var action in GetRoleActions(group))
                {
                    // The flag comes from matching action codes with string Equals, so the match
                    // is case-sensitive; for example, loaded rows with codes A and C mark action C
                    // true and action B false.
                    group.Roles.Add(new RoleActionContextualDTO(action, roleActions.Any(BelongsToRole(action))));
                }
            }

            result.ForEach(x => x.Roles = x.Roles.OrderBy(y => y.Action.DisplayName).ToList());
            return result;
        }

        private Func<EntityFrameworkModel.Models.RoleActions, bool> BelongsToRole(string action)
        {
            return x => x.ActionCode.Equals(action);
        }

        private List<string> GetRoleActions(GroupedRoleActionsDTO group)
        {
            // Keeps the entries whose key maps to this group in roleActionToGroup, treats a null
            // mapping as outside the group, and returns their values as the action codes.
            return RoleActionType.roleActionsDictionary.Where(x => RoleActionType.roleActionToGroup[x.Key]?.Equals(group.Group) ?? false).Select(x => x.Value).ToList();
        }
    }
}
