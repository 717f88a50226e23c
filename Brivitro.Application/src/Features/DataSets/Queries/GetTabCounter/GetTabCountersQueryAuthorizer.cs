/*
 * Guards GetTabCountersQuery by requiring the DocumentationView role action on the object formed
 * from the request's ObjectId and ObjectType, returned as an already completed task.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataSets.Queries.GetTabCounter;

public class GetTabCountersQueryAuthorizer : PermissionAuthorizer<GetTabCountersQuery>
{
    public GetTabCountersQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, request.ObjectType)))
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}
