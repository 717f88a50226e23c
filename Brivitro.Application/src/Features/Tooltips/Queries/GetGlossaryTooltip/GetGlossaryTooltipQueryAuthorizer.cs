/*
 * Registers the permission check that gates glossary tooltip queries.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetGlossaryTooltip;

public class GetGlossaryTooltipQueryAuthorizer : PermissionAuthorizer<GetGlossaryTooltipQuery>
{
    public GetGlossaryTooltipQueryAuthorizer()
    {
        // The request id is paired with the glossary object type, and the caller must have
        // visibility of that object before the query proceeds.
        RequireFor(request => Task.FromResult(new ObjectIdWithType
        (
            id: request.ObjectId,
            type: SharedObjectTypeEnum.ObjectType.Glossary
        ))).Visible();
    }
}
