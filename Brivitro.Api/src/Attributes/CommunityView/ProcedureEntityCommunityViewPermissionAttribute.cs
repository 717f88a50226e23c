using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.CommunityView;

//Check if there is permission to view procedure, function for given procedure ID
//(all operations are connected)
public class ProcedureEntityCommunityViewPermissionAttribute : BasePermissionAttribute
{
    public ProcedureEntityCommunityViewPermissionAttribute(IProcedureEntityPermissionService procedureFunctionPermissionService) : base(procedureFunctionPermissionService, RoleAction.CommunityView)
    {
    }
}
