/*
 * Registers two requirements for the delete-workflow command: a license that includes workflow
 * functionality and the admin role.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Workflows.Commands.DeleteWorkflow;

public class DeleteWorkflowCommandAuthorizer : PermissionAuthorizer<DeleteWorkflowCommand>
{
    public DeleteWorkflowCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.WorkflowFunctionality);
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
