/*
 * Looks up procedure permissions for the current user by one procedure id or several, plus one
 * procedure's full permission collection, with no cancellation tokens.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IProcedurePermissionsRepository
{
    Task<PermissionObject> GetProcedurePermissionsByCurrentUserIdAsync(int procedureId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetProceduresPermissionsByCurrentUserIdAsync(IEnumerable<int> procedureIds);
    Task<IEnumerable<PermissionObject>> GetProcedurePermissionsCollectionAsync(int procedureId);
}
