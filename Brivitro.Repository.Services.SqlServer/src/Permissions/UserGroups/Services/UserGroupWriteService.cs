/*
 * Adds, replaces and removes a user's group memberships. Each write first validates the user, the
 * group or groups, and the membership rules, then saves. After that it evicts the cached user list
 * of each affected group and recalculates all permissions, so permissions follow any membership
 * change. Update and Delete also run the last-admin check before saving.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Permissions.UserGroups;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.MemoryCache.Base.Interfaces;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System;
using Brivitro.Repository.Services.Utils;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services;

public class UserGroupWriteService(RepositoryDbContext repositoryContext,
                                   IUserGroupWriteValidationService userGroupWriteValidationService,
                                   IUserValidationService userValidationService,
                                   IGroupsValidationService groupValidationService,
                                   IUserGroupsQueryService userGroupsQueryService,
                                   IPermissionRecalculationService permissionRecalculationService,
                                   IUsersInGroupMemoryCache usersInGroupMemoryCache)
    : BaseService(repositoryContext), IUsersGroupWriteService, ICreateService<UserGroupInputDTO>
{
    private readonly IUserGroupWriteValidationService userGroupWriteValidationService = userGroupWriteValidationService;
    private readonly IValidationService userValidationService = userValidationService;
    private readonly IGroupsValidationService groupValidationService = groupValidationService;
    private readonly IUserGroupsQueryService userGroupsQueryService = userGroupsQueryService;
    private readonly IPermissionRecalculationService permissionRecalculationService = permissionRecalculationService;
    private readonly IUsersInGroupMemoryCache usersInGroupMemoryCache = usersInGroupMemoryCache;

    public async Task<int> Create(UserGroupInputDTO input)
    {
        // Rejects an unknown user, an unknown group or an existing membership before anything is
        // added.
        await userValidationService.Validate(input.UserId);
        await groupValidationService.Validate(input.GroupId);
        await userGroupWriteValidationService.Validate(input.UserId, input.GroupId);

        UsersUserGroups userGroup = UserGroupMapper.GetUserGroup(input.UserId, input.GroupId);

        RepositoryContext.UsersUserGroups.Add(userGroup);
        await RepositoryContext.SaveChangesAsync();

        // Eviction and recalculation run only after the save succeeds, so a failing save leaves
        // the cache as it was.
        ClearUserIdsInGroupCache(input.GroupId);
        await permissionRecalculationService.RecalculateAll();

        // Read after SaveChangesAsync, so a key set by the store during the save is what gets
        // returned.
        return userGroup.Id;
    }

    public async Task Update(int userId, IEnumerable<int> groupIds)
    {
        await userValidationService.Validate(userId);
        await groupValidationService.Validate(groupIds);

        // Loaded into memory once. The same snapshot drives both the add and remove lists and the
        // later eviction of the user's former groups.
        List<UsersUserGroups> userGroupsForUser = await userGroupsQueryService.GetUserGroups(userId).ToListAsync();

        var userGroupsToAdd = UserGroupUpdateUtils.GetUserGroupsToAdd(groupIds, userGroupsForUser, userId);

        var userGroupIdsToRemove = UserGroupUpdateUtils.GetUserGroupsToRemove(groupIds, userGroupsForUser);

        // userGroupIdsToRemove holds membership row ids, and this returns a deferred query over
        // those rows.
        var userGroupsToRemove = userGroupsQueryService.GetUserGroups(userGroupIdsToRemove);

        // The query is run here to get the group ids being left, so the last-admin check sees the
        // groups about to be removed.
        await userGroupWriteValidationService.ValidateLastAdmin(userId, userGroupsToRemove?.Select(x => x.UserGroupId)?.ToArray());

        RepositoryContext.UsersUserGroups.AddRange(userGroupsToAdd);
        // Adds and removes are staged together and committed by one SaveChangesAsync. RemoveRange
        // enumerates the removal query again at this point.
        RepositoryContext.UsersUserGroups.RemoveRange(userGroupsToRemove);

        await RepositoryContext.SaveChangesAsync();
            
        // Groups in the new list and groups the user belonged to before the update are evicted.
        ClearUserIdsInGroupCache(groupIds);
        ClearUserIdsInGroupCache(userGroupsForUser.Select(x => x.UserGroupId));
        await permissionRecalculationService.RecalculateAll();
    }

    public async Task Delete(UserGroupInputDTO userGroupInputDTO)
    {
        // FirstOrDefaultAsync turns an empty Exists result into 0.
        int userGroupId = await userGroupsQueryService.Exists(userGroupInputDTO.UserId, userGroupInputDTO.GroupId).FirstOrDefaultAsync();

        await userGroupWriteValidationService.ValidateLastAdmin(userGroupInputDTO.UserId, userGroupInputDTO.GroupId);

        // A non-positive id means no membership row exists for this user and group.
        if (userGroupId <= 0)
        {
            throw new ObjectNotFoundException();
        }

        // A stub holding only the key is attached and removed, so EF Core deletes by Id without
        // loading the row.
        var userGroup = new UsersUserGroups() { Id = userGroupId };

        RepositoryContext.UsersUserGroups.Attach(userGroup);
        RepositoryContext.UsersUserGroups.Remove(userGroup);

        await RepositoryContext.SaveChangesAsync();

        // Here recalculation runs before the cache eviction, the reverse of the order in Create.
        await permissionRecalculationService.RecalculateAll();

        ClearUserIdsInGroupCache(userGroupInputDTO.GroupId);
    }

    /// <summary>
    /// Drops the cached user id list for one group. The collection overload calls this once per id.
    /// </summary>
    private void ClearUserIdsInGroupCache(int groupId)
    {
        usersInGroupMemoryCache.Remove(groupId);
    }

    /// <summary>
    /// Update passes both the new group list and the user's previous groups, which may overlap, so
    /// a group can be evicted twice.
    /// </summary>
    private void ClearUserIdsInGroupCache(IEnumerable<int> groupIds)
    {
        foreach (var groupId in groupIds) 
            ClearUserIdsInGroupCache(groupId);
    }
}
