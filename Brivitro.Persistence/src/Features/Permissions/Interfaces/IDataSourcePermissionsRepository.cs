/*
 * Extends the asset view check with permission lookups for data sources, which are identified by
 * database ids. It covers the current user's permissions for one or many databases and the full
 * collection for one database.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IDataSourcePermissionsRepository : IAssetViewPermissionsRepository
{
    Task<PermissionObject> GetDatabasePermissionsByCurrentUserIdAsync(int databaseId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetDatabasesPermissionsByCurrentUserIdAsync(IEnumerable<int> databaseIds);
    Task<IEnumerable<PermissionObject>> GetDatabasePermissionsCollectionAsync(int databaseId);
    /// <summary>
    /// Returns IntResult rows from the Models.Query namespace rather than permission models.
    /// </summary>
    Task<IEnumerable<IntResult>> GetDatabaseDocumentationViewByCurrentUserIdAsync(IEnumerable<int> databaseIds);
}
