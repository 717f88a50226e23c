/*
 * Authorizes trigger tooltip requests by pairing the requested ObjectId with the Trigger object
 * type and applying the Visible requirement to that pair.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;

public class GetTriggerTooltipQueryAuthorizer : PermissionAuthorizer<GetTriggerTooltipQuery>
{
    public GetTriggerTooltipQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Trigger))).Visible();
    }
}
