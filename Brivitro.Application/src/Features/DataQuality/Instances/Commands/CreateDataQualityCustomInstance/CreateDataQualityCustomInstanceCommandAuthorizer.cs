/*
 * Authorizes the custom-instance command: callers need the data quality license and the
 * documentation-edit role on the object named in the instance part.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityCustomInstance;

public sealed class CreateDataQualityCustomInstanceCommandAuthorizer
    : PermissionAuthorizer<CreateDataQualityCustomInstanceCommand>
{
    public CreateDataQualityCustomInstanceCommandAuthorizer()
    {
        // This license check does not depend on the request's contents.
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
        // The object for the role check comes only from the instance part; the rule part plays no
        // role in authorization.
        RequireFor(
                (CreateDataQualityCustomInstanceCommand request) 
                    => Task.FromResult(new ObjectIdWithType(request.DataQualityCreateCustomInstance.ObjectId, request.DataQualityCreateCustomInstance.ObjectType)))
            .Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
