/*
 * Gates enabling a custom instance on the ExternalApi license and on the DocumentationEdit role
 * for the object that the stored instance maps to.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityCustomInstance;

public sealed class EnableDataQualityCustomInstanceCommandAuthorizer :
    PermissionAuthorizer<EnableDataQualityCustomInstanceCommand>
{
    public EnableDataQualityCustomInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
    {
        Require().License(FunctionalityEnum.Functionality.ExternalApi);

        RequireFor(async request =>
        {
            // This authorizer projects to DatabaseIdWithType, not ObjectIdWithType. That
            // projection's Id and Type become the object that the role check is run against, so
            // changing the projection changes which object's permissions apply.
            var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<DatabaseIdWithType>(request.InstanceId, default);
            return new ObjectIdWithType(instance.Id, instance.Type);
        }).Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
