/*
 * Gates the assign-user-custom-field command behind the StewardHub licensed functionality.
 */
using LicenseShared=Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.MediatorAuthorizer;

namespace Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;

public class AssignUserCFToObjectsCommandAuthorizer : PermissionAuthorizer<AssignUserCFToObjectsCommand>
{
    public AssignUserCFToObjectsCommandAuthorizer()
    {
        // Only a license check is registered here; no other permission is required.
        Require().License(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub);
    }
}
