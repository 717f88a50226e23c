/*
 * Guards procedure change endpoints with the SchemaChangesView role action, checked by the
 * procedure changes permission service passed to the base attribute.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ProcedureChangesViewAttribute : BasePermissionAttribute
{
    public ProcedureChangesViewAttribute(IProcedureChangesPermissionService procedureChangesPermissionService)
        : base(procedureChangesPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
