/*
 * Gates creation of a data quality instance on the ExternalApi license and on the
 * DocumentationEdit role for the object named in the request.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityInstance;

public sealed class CreateDataQualityInstanceCommandAuthorizer : PermissionAuthorizer<CreateDataQualityInstanceCommand>
{
    public CreateDataQualityInstanceCommandAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.ExternalApi);

        // The object is built straight from the request's ObjectId and ObjectType, with no
        // database lookup, so the role check covers the object the caller names.
        RequireFor(request => Task.FromResult(new Repository.EntityFrameworkModel.QueryMappings.Portal.ObjectIdWithType(request.ObjectId, request.ObjectType)))
            .Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
