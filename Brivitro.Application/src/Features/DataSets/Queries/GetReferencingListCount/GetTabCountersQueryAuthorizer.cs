/*
 * Despite its class name, this guards GetReferencingListCountQuery. It requires the
 * DocumentationView role action on the object built from the request's ObjectId and ObjectClass.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencingListCount;

public class GetTabCountersQueryAuthorizer : PermissionAuthorizer<GetReferencingListCountQuery>
{
    public GetTabCountersQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, request.ObjectClass)))
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}
