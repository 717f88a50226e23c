/*
 * Authorizes an instance update by requiring the DataQuality licence and the DocumentationEdit
 * role on the object that owns the instance, which is looked up from the command's instance id.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityInstance;

public sealed class UpdateDataQualityInstanceCommandAuthorizer: PermissionAuthorizer<UpdateDataQualityInstanceCommand>
{
	public UpdateDataQualityInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
	{
		Require().License(FunctionalityEnum.Functionality.DataQuality);
		// The permission target is the object the instance belongs to, not the instance itself.
		RequireFor(async (request) => {
				// Only the owner's id and type are projected, and the result is used without a
				// null check, so an unknown instance id fails here.
				var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<ObjectIdWithType>(request.InstanceId);
				return new ObjectIdWithType(instance.ObjectId, instance.ObjectType);
			})
			.Role(RoleActionType.RoleAction.DocumentationEdit);
	}
}
