/*
 * Guards the domain tooltip query with a permission requirement built from the request's id,
 * tagged as a domain.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip
{
    public class GetDomainTooltipQueryAuthorizer : PermissionAuthorizer<GetDomainTooltipQuery>
    {
        public GetDomainTooltipQueryAuthorizer()
        {
            // No lookup is needed, so the id and type are wrapped in a completed task; the chained
            // Visible call applies to that requirement.
            RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Domain))).Visible();
        }
    }
}
