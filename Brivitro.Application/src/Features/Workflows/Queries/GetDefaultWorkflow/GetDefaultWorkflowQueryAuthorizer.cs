/*
 * Authorizes the default workflow query: the constructor registers two requirements on the base
 * authorizer, a license for the SystemSettings functionality and the Admin role.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow
{
    public class GetDefaultWorkflowQueryAuthorizer: PermissionAuthorizer<GetDefaultWorkflowQuery>
    {
        public GetDefaultWorkflowQueryAuthorizer()
        {
            Require().License(FunctionalityEnum.Functionality.SystemSettings);
            Require().Role(RoleActionType.RoleAction.Admin);
        }
    }
}
