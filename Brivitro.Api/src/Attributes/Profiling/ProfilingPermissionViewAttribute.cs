/*
 * Allows a column's profiling endpoints when the user holds the distribution-view or data-view
 * role action, checked through the column permission service.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.Profiling;

public class ProfilingPermissionViewAttribute : BasePermissionAttribute
{
    public ProfilingPermissionViewAttribute(IColumnPermissionService columnPermissionService)
        : base(columnPermissionService, new[]
        {
            RoleActionType.RoleAction.ProfilingViewDistribution,
            RoleActionType.RoleAction.ProfilingViewData
        })
    {
    }

    /// <summary>
    /// Replaces the base check with the Any variant of the service method, passing both role
    /// actions.
    /// </summary>
    protected override Task<bool> HasPermission(int id)
    {
        return objectPermissionService.IsUserPermittedToAnySpecificActionsAsync(id, roleActions);
    }
}
