/*
 * Authorizes DeleteAreaCommand by checking permissions on the target area itself. The command's
 * AreaId is paired with the area's shared object type string, and the caller must hold the
 * DocumentationEdit role action for that object.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Areas.Commands.DeleteArea;

internal class DeleteAreaCommandAuthorizer : PermissionAuthorizer<DeleteAreaCommand>
{
    public DeleteAreaCommandAuthorizer()
    {
        // TypeToString returns a nullable string; the null-forgiving operator assumes Area always
        // has a mapping.
        var areaType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area)!;
        RequireFor(command => Task.FromResult(new ObjectIdWithType(command.AreaId, areaType))).Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
