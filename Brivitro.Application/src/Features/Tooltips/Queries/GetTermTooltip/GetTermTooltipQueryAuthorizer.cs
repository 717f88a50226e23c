/*
 * Authorizes term tooltip requests by pairing the requested ObjectId with the Glossary object type
 * and applying the Visible requirement to that pair.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;

public class GetTermTooltipQueryAuthorizer : PermissionAuthorizer<GetTermTooltipQuery>
{
    public GetTermTooltipQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectTypeEnum.ObjectType.Glossary))).Visible();
    }
}
