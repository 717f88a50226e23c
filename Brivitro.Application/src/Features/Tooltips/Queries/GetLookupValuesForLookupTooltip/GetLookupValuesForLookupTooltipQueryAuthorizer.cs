/*
 * Registers the permission check for the lookup values sub-query.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupValuesForLookupTooltip;

public class GetLookupValuesForLookupTooltipQueryAuthorizer : PermissionAuthorizer<GetLookupValuesForLookupTooltipQuery>
{
    public GetLookupValuesForLookupTooltipQueryAuthorizer()
    {
        // The values query is checked separately against the lookup's own visibility, so it is
        // guarded even when sent on its own rather than from the tooltip handler.
        RequireFor(request => Task.FromResult(new ObjectIdWithType
        (
            id: request.LookupId,
            type: SharedObjectTypeEnum.ObjectType.Lookup
        ))).Visible();
    }
}
