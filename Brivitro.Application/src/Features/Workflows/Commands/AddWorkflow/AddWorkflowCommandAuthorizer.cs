/*
 * Declares, in its constructor, two requirements for AddWorkflowCommand through the
 * PermissionAuthorizer base: the StewardHub license and the Admin role action.
 */
using Brivitro.Application.Common.MediatorAuthorizer;

namespace Brivitro.Application.Features.Workflows.Commands.AddWorkflow;

public class AddWorkflowCommandAuthorizer : PermissionAuthorizer<AddWorkflowCommand>
{
    public AddWorkflowCommandAuthorizer()
    {
        // Both the license and the role must be present.
        Require().License(Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub);
        Require().Role(Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction.Admin);
    }
}
