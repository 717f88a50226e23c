using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Repository.Services.Helpers;

/// <summary>
/// Actions of an object for which no permission row exists.
/// </summary>
public static class PermissionsHelpers
{
    // Only the portal access that every signed-in user has; no documentation or community right.
    public static RoleActionType.RoleAction[] GetDefaultActions() => [RoleActionType.RoleAction.WebAccess];
}
