/*
 * Creates a user record from a login, display name, source and external id. The login is trimmed
 * and validated, and the record is added to the context with a membership in each default group.
 * One SaveChangesAsync stores the record together with its memberships, after which permissions
 * are recalculated for everyone. The new record's LicenseId is returned.
 */
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using System.Collections.Generic;
using Brivitro.Repository.Services.Features.Permissions.UserGroups;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services
{
    public class UsersCreateService : BaseUsersWriteService, IUsersCreateService
    {
        private readonly IGroupsQueryService groupsQueryService;
        private readonly IPermissionRecalculationService permissionRecalculationService;

        public UsersCreateService(RepositoryDbContext repositoryContext,
            IUserCreateValidationService userWriteValidationService,
            IUsersQueryService usersQueryService,
            IGroupsQueryService groupsQueryService,
            IPermissionRecalculationService permissionRecalculationService) :
            base(repositoryContext, userWriteValidationService, usersQueryService)
        {
            this.groupsQueryService = groupsQueryService;
            this.permissionRecalculationService = permissionRecalculationService;
        }

        public async Task<int> CreateUser(string login, string displayName, string source, string externalId)
        {
            // Trimming happens before validation, so whitespace around the login neither fails the
            // checks nor gets stored; a null login stays null.
            string loginTrimmed = login?.Trim();
            await Validate(loginTrimmed, displayName);

            Licenses user = new()
            {
                Login = loginTrimmed,
                Name = displayName,
                Source = source,
                ExternalId = externalId,
                IsOffline = false,
            };

            // The entity is tracked before the groups are attached, so memberships added to its
            // collection are saved with it in the same call.
            RepositoryContext.Licenses.Add(user);

            //assign default user groups to created user if any
            List<int> userGroupIds = await groupsQueryService.GetDefaultGroupIds().ToListAsync();
            if (userGroupIds != null && userGroupIds.Count > 0)
            {
                foreach (int userGroupId in userGroupIds)
                {
                    user.UsersUserGroups.Add(UserGroupMapper.GetUserGroup(userGroupId));
                }
            }

            // Saving first means the recalculation sees the new user and its group memberships.
            // LicenseId is read only after the save, once the key has been assigned.
            await RepositoryContext.SaveChangesAsync();
            await permissionRecalculationService.RecalculateAll();

            return user.LicenseId;
        }
    }
}
