/*
 * Permission authorizer for the status update command; unlike the asset-count authorizer, its
 * constructor registers no license or permission requirement of its own.
 */
using Brivitro.Application.Common.MediatorAuthorizer;

namespace Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;

public class UpdateWorkflowStatusesCommandAuthorizer : PermissionAuthorizer<UpdateWorkflowStatusesCommand>
{
    #region Constructors
    public UpdateWorkflowStatusesCommandAuthorizer()
    {
    }
    #endregion
}
