/*
 * Grants the custom-instance update only to callers holding the DocumentationEdit role on an
 * object found from the request. The instance with the update's Id is projected to a
 * DatabaseIdWithType, and its Id and Type are copied into the ObjectIdWithType that the role check
 * uses.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityCustomInstance;

public sealed class UpdateDataQualityCustomInstanceCommandAuthorizer : PermissionAuthorizer<UpdateDataQualityCustomInstanceCommand>
{
	public UpdateDataQualityCustomInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
	{
		RequireFor(async (request) =>
		{
			var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<DatabaseIdWithType>(request.DataQualityCustomInstanceUpdate.Id);
			return new ObjectIdWithType(instance.Id, instance.Type);
		})
		.Role(RoleActionType.RoleAction.DocumentationEdit);
	}
}
