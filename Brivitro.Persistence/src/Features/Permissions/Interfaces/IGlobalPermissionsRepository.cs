/*
 * Fetches the current user's IPermissionsFull, either asynchronously with an optional token or
 * through a blocking synchronous call.
 */
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IGlobalPermissionsRepository
{
    Task<IPermissionsFull> GetByCurrentUserAsync(CancellationToken ct = default);
    IPermissionsFull GetByCurrentUser();
}
