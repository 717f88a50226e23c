/*
 * Looks up column permissions for the current user by one column id or several, plus one column's
 * full permission collection.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces
{
    public interface IColumnPermissionsRepository
    {
        /// <summary>
        /// No method here takes a cancellation token.
        /// </summary>
        Task<PermissionObject> GetColumnPermissionsByCurrentUserIdAsync(int columnId);
        Task<IEnumerable<PermissionsObjectFullModel>> GetColumnsPermissionsByCurrentUserIdAsync(IEnumerable<int> columnIds);
        Task<IEnumerable<PermissionObject>> GetColumnPermissionsCollectionAsync(int columnId);
    }
}
