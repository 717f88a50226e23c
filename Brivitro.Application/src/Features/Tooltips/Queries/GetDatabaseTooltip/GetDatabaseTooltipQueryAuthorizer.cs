/*
 * Guards the database tooltip query with a permission requirement built from the request's id,
 * tagged as a database object.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDatabaseTooltip
{
    public class GetDatabaseTooltipQueryAuthorizer : PermissionAuthorizer<GetDatabaseTooltipQuery>
    {
        public GetDatabaseTooltipQueryAuthorizer()
        {
            // The id is already in the request, so the pair is wrapped in a completed task with no
            // lookup; the chained Visible call applies to that requirement.
            RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Database))).Visible();
        }
    }
}
