/*
 * Limits pin commands to callers holding the Admin role action, declared through the permission
 * authorizer's Require chain.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.CustomFields.Commands.PinCustomField;

public class PinCustomFieldCommandAuthorizer:PermissionAuthorizer<PinCustomFieldCommand>
{
    public PinCustomFieldCommandAuthorizer()
    {
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
