/*
 * Guards parameter change endpoints with the SchemaChangesView role action, checked by the
 * parameter changes permission service passed to the base attribute.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ParameterChangesViewAttribute : BasePermissionAttribute
{
    public ParameterChangesViewAttribute(IParameterChangesPermissionService parameterChangesPermissionService)
        : base(parameterChangesPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
