/*
 * Gates deleting a data quality instance on the ExternalApi license and on the DocumentationEdit
 * role for the object that owns the stored instance.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityInstance;

public sealed class DeleteDataQualityInstanceCommandAuthorizer :
    PermissionAuthorizer<DeleteDataQualityInstanceCommand>
{
    public DeleteDataQualityInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
    {
        Require().License(FunctionalityEnum.Functionality.ExternalApi);

        RequireFor(async request =>
        {
            // The instance is projected to its stored ObjectId and ObjectType, so the role is
            // checked against the owning object on record. Passing default means the lookup gets
            // no cancellation token.
            var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<ObjectIdWithType>(request.InstanceId, default);
            return new ObjectIdWithType(instance.ObjectId, instance.ObjectType);
        }).Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
