/*
 * Lists every user reached by a set of permissions, directly or through group membership, each
 * with the permissions that apply to them, ordered by license id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

using Brivitro.Repository.Services.Features.Permissions.DTO;


namespace Brivitro.Repository.Services.Features.Permissions.Tools
{
    public class PermittedUserMapper
    {
        public IEnumerable<PermittedUserDTO> Map(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> permissions)
        {
            var result = new List<PermittedUserDTO>();

            var usersFromPermissions = permissions.Where(x => x.UserId.HasValue).Select(x => x.User);
            var usersFromGroups = permissions.Where(x => x.UserGroupId.HasValue).SelectMany(x => x.UserGroup.UsersUserGroups?.Select(y => y.User) ?? Enumerable.Empty<Licenses>());

            // A user reached both directly and through a group, or through two groups, is kept
            // only once, keyed by LicenseId.
            var users = usersFromPermissions.Concat(usersFromGroups).GroupBy(x => x.LicenseId).Select(x => x.First());

            foreach (var user in users)
            {
                var userPermissions =
                    permissions.Where(x =>
                        (x.UserId == user.LicenseId) ||
                        (x?.UserGroup?.UsersUserGroups?.Any(y => y.UserId == user.LicenseId)
                        ?? false));

                // The label falls back from Name to Email to Login, taking the first value that is
                // not null.
                result.Add(new PermittedUserDTO(user.LicenseId, user.Name ?? user.Email ?? user.Login, userPermissions.Select(x => new PermissionDTO(x))));
            }

            return result.OrderBy(x => x.Id);
        }
    }
}
