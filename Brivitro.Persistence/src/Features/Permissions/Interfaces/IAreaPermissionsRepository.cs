/*
 * Extends the asset view check with area permission lookups for the current user, by one id or
 * many, plus the full permission collection of one area.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IAreaPermissionsRepository : IAssetViewPermissionsRepository
{
    /// <summary>
    /// None of this interface's own methods takes a cancellation token.
    /// </summary>
    Task<PermissionObject> GetAreaPermissionsByCurrentUserIdAsync(int areaId);
    Task<IEnumerable<PermissionObject>> GetAreaPermissionsCollectionAsync(int areaId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetAreasPermissionsByCurrentUserIdAsync(IEnumerable<int> areaIds);
}
