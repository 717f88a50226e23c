/*
 * Authorizes deleting a custom data quality instance by requiring the external API licence and the
 * DocumentationEdit role on a target that is looked up from the stored instance.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityCustomInstance;

/// <summary>
/// Same check as enabling: the CrudCatalogObject role is evaluated on the database that owns the
/// instance.
/// </summary>
public sealed class DeleteDataQualityCustomInstanceCommandAuthorizer :
    PermissionAuthorizer<DeleteDataQualityCustomInstanceCommand>
{
    public DeleteDataQualityCustomInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
    {
        // The licence requirement needs nothing from the request.
        Require().License(FunctionalityEnum.Functionality.ExternalApi);

        // The request carries only the instance id, so the role target comes from a repository
        // lookup.
        RequireFor(async request =>
        {
            var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<DatabaseIdWithType>(request.InstanceId, default);
            // The database id and type are rewrapped as ObjectIdWithType for the role check.
            return new ObjectIdWithType(instance.Id, instance.Type);
        }).Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
