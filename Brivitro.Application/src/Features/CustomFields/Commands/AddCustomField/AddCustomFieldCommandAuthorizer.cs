/*
 * Restricts adding a custom field to callers with the Admin role action, set once in the
 * constructor.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.CustomFields.Commands.AddCustomField;

public class AddCustomFieldCommandAuthorizer : PermissionAuthorizer<AddCustomFieldCommand>
{
    public AddCustomFieldCommandAuthorizer()
    {
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
