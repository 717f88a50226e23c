/*
 * Looks up table permissions for the current user by one table id or several, plus one table's
 * full permission collection, with no cancellation tokens.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces
{
    public interface ITablePermissionsRepository
    {
        Task<PermissionObject> GetTablePermissionsByCurrentUserIdAsync(int tableId);
        Task<IEnumerable<PermissionsObjectFullModel>> GetTablesPermissionsByCurrentUserIdAsync(IEnumerable<int> tableIds);
        Task<IEnumerable<PermissionObject>> GetTablePermissionsCollectionAsync(int tableId);
    }
}
