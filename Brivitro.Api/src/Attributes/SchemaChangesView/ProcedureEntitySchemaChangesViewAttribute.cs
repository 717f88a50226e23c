/*
 * Guards procedure-entity schema-change endpoints with the SchemaChangesView role action, checked
 * through the procedure entity permission service passed to the base attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ProcedureEntitySchemaChangesViewAttribute : BasePermissionAttribute
{
    public ProcedureEntitySchemaChangesViewAttribute(IProcedureEntityPermissionService procedureFunctionPermissionService)
        : base(procedureFunctionPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
