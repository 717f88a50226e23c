/*
 * Lets the parameter tooltip query run only when the caller's Visible permission holds for the
 * object formed from the query's id and the Parameter object type. The id is already in the
 * request, so it is wrapped in a completed task rather than looked up.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip
{
    public class GetParameterTooltipQueryAuthorizer : PermissionAuthorizer<GetParameterTooltipQuery>
    {
        public GetParameterTooltipQueryAuthorizer()
            => RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Parameter)))
                .Visible();
    }
}
