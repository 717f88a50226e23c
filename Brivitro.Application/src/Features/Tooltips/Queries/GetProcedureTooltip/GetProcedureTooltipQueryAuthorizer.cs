/*
 * Lets the procedure tooltip query run only when the caller's Visible permission holds for the
 * object formed from the query's id and the Procedure object type. The id comes straight from the
 * request, wrapped in a completed task.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip
{
    public class GetProcedureTooltipQueryAuthorizer : PermissionAuthorizer<GetProcedureTooltipQuery>
    {
        public GetProcedureTooltipQueryAuthorizer()
            => RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Procedure)))
                .Visible();
    }
}
