/*
 * Deleting a badge needs the full portal edition license and the admin role, with no check tied to
 * the particular badge.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Badges.Commands.DeleteBadge;

public class DeleteBadgeCommandAuthorizer : PermissionAuthorizer<DeleteBadgeCommand>
{
    public DeleteBadgeCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.FullPortalEdition);
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
