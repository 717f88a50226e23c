/*
 * Looks up report permissions for the current user by one report id or several, plus one report's
 * full permission collection, with no cancellation tokens.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IReportPermissionsRepository
{
    Task<PermissionObject> GetReportPermissionsByCurrentUserIdAsync(int reportId);
    Task<IEnumerable<PermissionObject>> GetReportPermissionsCollectionAsync(int reportId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetReportsPermissionsByCurrentUserIdAsync(IEnumerable<int> reportIds);
}
