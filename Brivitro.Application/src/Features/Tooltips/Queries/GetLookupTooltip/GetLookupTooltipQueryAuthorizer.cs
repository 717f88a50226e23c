/*
 * Registers the permission check that gates lookup tooltip queries.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;

public class GetLookupTooltipQueryAuthorizer : PermissionAuthorizer<GetLookupTooltipQuery>
{
    public GetLookupTooltipQueryAuthorizer()
    {
        // The request id is paired with the lookup object type, and the caller must have
        // visibility of that lookup before the query proceeds.
        RequireFor(request => Task.FromResult(new ObjectIdWithType
        (
            id: request.ObjectId,
            type: SharedObjectTypeEnum.ObjectType.Lookup
        ))).Visible();
    }
}
