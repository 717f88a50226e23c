/*
 * Gates an endpoint on CommunityView rights for a column, leaving the decision to the injected
 * column permission service through the shared permission base class.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.CommunityView;

public class ColumnCommunityViewPermissionAttribute : BasePermissionAttribute
{
    public ColumnCommunityViewPermissionAttribute(IColumnPermissionService columnPermissionService) : base(columnPermissionService, RoleAction.CommunityView)
    {
    }
}
