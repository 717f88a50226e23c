using System.Collections.Generic;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// All-or-nothing access check over many objects.
/// </summary>
public interface IManyObjectsAccessService
{
    /// <summary>
    /// Check if user is permitted to all given objects.
    /// </summary>
    /// <param name="objectIds">Object ids to check</param>
    /// <param name="roleAction">Role action to check</param>
    Task<bool> IsPermittedToAllResources(RoleAction roleAction, IEnumerable<int> objectIds);
}
