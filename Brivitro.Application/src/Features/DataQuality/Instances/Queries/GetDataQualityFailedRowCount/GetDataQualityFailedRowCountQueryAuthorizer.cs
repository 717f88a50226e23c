/*
 * Permits the failed-row count only with the DataQuality license and the DocumentationEdit role on
 * an object. The instance is projected to an ObjectIdWithType, and its ObjectId and ObjectType are
 * copied into a new one for the role check.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRowCount;

public class GetDataQualityFailedRowCountQueryAuthorizer: PermissionAuthorizer<GetDataQualityFailedRowCountQuery>
{
	public GetDataQualityFailedRowCountQueryAuthorizer(IUnitOfWork unitOfWork)
	{
		Require().License(FunctionalityEnum.Functionality.DataQuality);
		RequireFor(async (request) => {
				var instance = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<ObjectIdWithType>(request.InstanceId);
				return new ObjectIdWithType(instance.ObjectId, instance.ObjectType);
			})
			.Role(RoleActionType.RoleAction.DocumentationEdit);
	}
}
