/*
 * Looks up lookup permissions for the current user by one lookup id or several, plus one lookup's
 * full permission collection, with no cancellation tokens.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface ILookupPermissionsRepository
{
    Task<PermissionObject> GetLookupPermissionsByCurrentUserIdAsync(int lookupId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetLookupsPermissionsByCurrentUserIdAsync(IEnumerable<int> lookupIds);
    Task<IEnumerable<PermissionObject>> GetLookupPermissionsCollectionAsync(int lookupId);
}
