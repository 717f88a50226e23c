/*
 * Restricts the delete custom field command to callers holding the Admin role action, which the
 * constructor declares as a requirement.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.CustomFields.Commands.DeleteCustomField;

/// <summary>
/// Deleting requires the ManageCustomFields role action.
/// </summary>
public class DeleteCustomFieldCommandAuthorizer : PermissionAuthorizer<DeleteCustomFieldCommand>
{
    public DeleteCustomFieldCommandAuthorizer()
    {
        // The check is against Admin, so any other role action is not accepted here.
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
