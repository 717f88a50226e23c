/*
 * Holds user ids and lookup results used when evaluating workflow rules; every collection defaults
 * to empty, so the null branches run only if a caller assigns null.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.Workflows.Models.Queries;

public class WorkflowRuleProcessorContext
{
    /// <summary>
    /// True when some id in UsersInGroup also appears in UserIds, e.g. UserIds {3, 7} with
    /// UsersInGroup {7} gives true; null on either side gives false.
    /// </summary>
    public bool AreAnyUsersInGroups
    {
        get
        {
            var usersInGroup = UsersInGroup;
            if (usersInGroup is null)
            {
                return false;
            }

            return usersInGroup.Any(u => UserIds?.Contains(u) ?? false);
        }
    }

    public bool AreAnyUserInGlobalRole
    {
        get
        {
            IEnumerable<int>? users = GlobalUserInRoles;
            if (users is null)
            {
                return false;
            }

            return users.Any(u => UserIds?.Contains(u) ?? false);
        }
    }

    /// <summary>
    /// The Select is deferred, so the strings are built only when the result is enumerated.
    /// </summary>
    public IEnumerable<string>? UserStringIds
    {
        get
        {
            IEnumerable<int>? uids = UserIds;
            if (uids is null)
            {
                return null;
            }

            return uids.Select(uId => uId.ToString());
        }
    }

    /// <summary>
    /// Keeps rows whose UserId is set and in UserIds; rows without a UserId are dropped, and a null
    /// UserIds keeps every row that has one, unlike the group and role checks where null means
    /// false.
    /// </summary>
    public IEnumerable<UserAssetQueryModel> AssetUserByRolesFilterByUsers
    {
        get
        {
            IEnumerable<UserAssetQueryModel> all = AllAssetUserByRoles;
            return all?.Where(asset =>
            {
                if (asset.UserId.HasValue)
                {
                    return UserIds is null || UserIds.Contains(asset.UserId.Value);
                }

                return false;
            }) ?? Enumerable.Empty<UserAssetQueryModel>();
        }

    }

    public bool MeetsGlobalCondition => AreAnyUsersInGroups || AreAnyUserInGlobalRole;
    public IEnumerable<int> UserIds { get; set; } = Enumerable.Empty<int>();
    public IEnumerable<int> UsersInGroup { get; set; } = Enumerable.Empty<int>();
    public IEnumerable<int> GlobalUserInRoles { get; set; } = Enumerable.Empty<int>();
    public IEnumerable<string> CustomFieldColNames { get; set; } = Enumerable.Empty<string>();
    public IEnumerable<UserAssetQueryModel> AllAssetUserByRoles { get; set; } = Enumerable.Empty<UserAssetQueryModel>();
}
