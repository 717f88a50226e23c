using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.CommunityView;

/// <summary>
/// <para>Attribute for checking if logged in user has a CommunityView permission for given table, or that table's database.</para>
/// <para>Free, community permission check. Should be applied in every endpoint that used within View/Community Edition Solution</para>
/// </summary>
public class TableEntityCommunityViewPermissionAttribute : BasePermissionAttribute
{
    /// <summary>
    /// The service named here decides whether rights on the table's database also count.
    /// </summary>
    public TableEntityCommunityViewPermissionAttribute(ITableEntityPermissionService tableViewStructurePermissionService) 
        : base(tableViewStructurePermissionService, RoleAction.CommunityView)
    {
    }
}
