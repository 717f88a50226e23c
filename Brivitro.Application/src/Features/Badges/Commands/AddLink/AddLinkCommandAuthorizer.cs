/*
 * Gates adding a badge link behind the full portal edition license and the badge role. The role
 * check is scoped to the object that the command names.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.Badges.Commands.AddLink;

public class AddLinkCommandAuthorizer : PermissionAuthorizer<AddLinkCommand>
{
    public AddLinkCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.FullPortalEdition);
        RequireFor(GetObjectIdAndTypeFromCommand).Role(RoleActionType.RoleAction.Badge);
    }

    /// <summary>
    /// Builds the id-and-type pair that the role check needs straight from the command, with no
    /// lookup, so the task is already complete when returned.
    /// </summary>
    private static Task<ObjectIdWithType> GetObjectIdAndTypeFromCommand(AddLinkCommand command)
    {
        return Task.FromResult(new ObjectIdWithType(command.ObjectId, command.ObjectType));
    }
}
