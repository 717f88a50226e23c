/*
 * Registers two requirements for the change-workflow-for-type command in the constructor: a
 * license that includes workflow functionality and the admin role.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Workflows.Commands.ChangeWorkflowForType;

public class ChangeWorkflowForTypeCommandAuthorizer : PermissionAuthorizer<ChangeWorkflowForTypeCommand>
{
    public ChangeWorkflowForTypeCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.WorkflowFunctionality);
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
