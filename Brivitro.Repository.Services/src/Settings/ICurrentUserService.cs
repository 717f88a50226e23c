/*
 * Extends IBaseCurrentUserService with checks of the API client's roles: a test for one
 * RoleAction, and retrieval of all assigned ones.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Enums;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Repository.Services.Settings
{
    public interface ICurrentUserService : IBaseCurrentUserService
    {
        bool IsApiClientInRole(RoleActionType.RoleAction role);
        IEnumerable<RoleActionType.RoleAction> GetApiClientRoles();
    }
}
