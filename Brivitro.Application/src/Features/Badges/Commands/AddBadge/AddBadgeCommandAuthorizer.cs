/*
 * Guards AddBadgeCommand with two separate requirements: the DataCatalog license functionality and
 * the Admin role action.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Badges.Commands.AddBadge;

public class AddBadgeCommandAuthorizer : PermissionAuthorizer<AddBadgeCommand>
{
    public AddBadgeCommandAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataCatalog);
        Require()
            .Role(RoleActionType.RoleAction.Admin);
    }
}
