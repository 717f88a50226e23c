/*
 * Requires the documentation-view role on the column named by a tab-counters query. The class
 * shares its name with the similar-columns authorizer but is bound to GetTabCountersQuery, and the
 * separate namespace keeps the two types apart.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Columns.Queries.GetTabCounters;

public class GetSimilarColumnsByTitleOrNameCountQueryAuthorizer : PermissionAuthorizer<GetTabCountersQuery>
{
    public GetSimilarColumnsByTitleOrNameCountQueryAuthorizer()
    {
        // The route's column id is turned into a Column-typed object without any lookup, so the
        // permission is checked against that column directly.
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ColumnId, SharedObjectTypeEnum.ObjectType.Column))).Role(RoleActionType.RoleAction.DocumentationView);
    }
}
