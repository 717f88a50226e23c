/*
 * Requires the ScriptsView role action on a procedure entity before its script endpoints run,
 * checked through the procedure entity permission service handed to the base attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.ScriptsViewPermission;

public class ProcedureEntityScriptsViewPermissionAttribute : BasePermissionAttribute
{
    public ProcedureEntityScriptsViewPermissionAttribute(
        IProcedureEntityPermissionService procedureFunctionPermissionService)
        : base(procedureFunctionPermissionService, new[]
        {
            RoleActionType.RoleAction.ScriptsView,
            RoleActionType.RoleAction.ScriptsView
        })
    {
    }
}
