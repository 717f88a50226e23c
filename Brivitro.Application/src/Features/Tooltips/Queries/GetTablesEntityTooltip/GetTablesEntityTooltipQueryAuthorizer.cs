/*
 * Authorizes a table tooltip request by pairing its ObjectId with the Table object type and
 * applying the Visible requirement to that pair. The pair is returned as an already completed task
 * because building it needs no lookup.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;

public class GetTablesEntityTooltipQueryAuthorizer : PermissionAuthorizer<GetTablesEntityTooltipQuery>
{
    public GetTablesEntityTooltipQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Table))).Visible();
    }
}
