/*
 * Authorizes the failed-rows query. The caller needs the DataQuality license and the
 * ProfilingViewData role on the object that the requested instance belongs to, which is found by
 * looking up the instance id.
 */
namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;

using Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class GetDataQualityFailedRowsQueryAuthorizer : PermissionAuthorizer<GetDataQualityFailedRowsQuery>
{
    public GetDataQualityFailedRowsQueryAuthorizer(IUnitOfWork unitOfWork)
        : base()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
        RequireFor(async (GetDataQualityFailedRowsQuery request) =>
        {
            // Projects the instance row straight to its object id and type. A fresh
            // ObjectIdWithType built from those values is what the role check receives.
            var objectData = await unitOfWork.DataQualityInstancesRepository
                .ProjectToFirstOrDefaultAsync<ObjectIdWithType>(request.InstanceId);

            return new ObjectIdWithType(objectData.ObjectId, objectData.ObjectType);

        }).Role(RoleActionType.RoleAction.ProfilingViewData);
    }
}
