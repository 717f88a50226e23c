/*
 * Reordering badges requires the full portal edition license and the admin role. Neither check
 * looks at the command's contents.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Badges.Commands.ChangeBadgeOrder;

public class ChangeBadgeOrderCommandAuthorizer : PermissionAuthorizer<ChangeBadgeOrderCommand>
{
    public ChangeBadgeOrderCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.FullPortalEdition);
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
