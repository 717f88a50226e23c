/*
 * Declares deferred queries over user-to-group link rows, by one user id or an id sequence, plus
 * an integer query for a user and group pair.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;

public interface IUserGroupsQueryService
{
	IQueryable<UsersUserGroups> GetUserGroups(int userId);
	IQueryable<UsersUserGroups> GetUserGroups(IEnumerable<int> ids);
	IQueryable<int> Exists(int userId, int groupId);
}
