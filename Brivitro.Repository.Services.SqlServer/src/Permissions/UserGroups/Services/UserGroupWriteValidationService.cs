/*
 * Guards membership writes with two checks. A duplicate check is used for adds. A last-admin check
 * for removals asks the admin users query service and reports failure as a form error.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services;
public class UserGroupWriteValidationService(RepositoryDbContext repositoryContext, IAdminUsersQueryService adminUsersQueryService)
    :BaseService(repositoryContext), IUserGroupWriteValidationService
{
    private readonly IAdminUsersQueryService adminUsersQueryService = adminUsersQueryService;

    public async Task Validate(int userId, int groupId)
    {
        // Matches on both user and group, so membership in other groups does not block the add.
        if (await RepositoryContext.UsersUserGroups.AnyAsync(x => x.UserId == userId && x.UserGroupId == groupId))
        {
            throw new AlreadyExistsException("User is already in a group.");
        }
    }

    /// <summary>
    /// params lets callers pass a single group id, as Delete does, or an array, as Update does.
    /// </summary>
    public async Task ValidateLastAdmin(int userId, params int[] groupIds)
    {
        if (!await adminUsersQueryService.AnyAdminUsersOnUserGroupRemove(userId, groupIds))
        {
            // The error is keyed "last_admin" so it can be tied to that form field.
            // ThrowIfHasErrors is the call that raises it.
            BrivitroFormErrorsException exception = new BrivitroFormErrorsException();
            exception.Add("last_admin", $"You can not remove last admin user from the last group with Manage Users/View Users/Web Access permission.");
            exception.ThrowIfHasErrors();
        }
    }
}
