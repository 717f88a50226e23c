/*
 * Resolves lookup permissions via the unit of work's lookup permissions repository. It returns the
 * current user's permissions for one lookup or many, and the ids that GetValidUsers keeps from a
 * lookup's permission collection for given role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class LookupsPermissionService : BaseObjectPermissionService, ILookupsPermissionService
{
    public LookupsPermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> lookupIds)
    {
        // Null or empty ids return an empty sequence without a repository call.
        if (lookupIds == null || !lookupIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.LookupPermissionsRepository
            .GetLookupsPermissionsByCurrentUserIdAsync(lookupIds);
    }

    /// <summary>
    /// This single-lookup result is what the base class's IsUserPermitted methods evaluate.
    /// </summary>
    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int lookupId) =>
        await this.unitOfWork.LookupPermissionsRepository
        .GetLookupPermissionsByCurrentUserIdAsync(lookupId);

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int lookupId, params RoleActionType.RoleAction[] roleActions)
    {
        // GetValidUsers applies roleActions to the loaded permissions and yields user ids.
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.LookupPermissionsRepository
            .GetLookupPermissionsCollectionAsync(lookupId);
        return permissions.GetValidUsers(roleActions);
    }
}
