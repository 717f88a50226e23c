/*
 * Gates GetLinksForObjectQuery on two checks: the ApiAccess license on every call, and the
 * DocumentationView role for the object the request names.
 */
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using LicenseEnum = Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksForObject;

public class GetLinksForObjectQueryAuthorizer : PermissionAuthorizer<GetLinksForObjectQuery>
{
    public GetLinksForObjectQueryAuthorizer()
    {
        Require()
        .License(LicenseEnum.Functionality.ApiAccess);

        // Id and ObjectType come straight from the request, so no lookup is needed and an already
        // completed Task is returned.
        RequireFor(request =>
        {
            return Task.FromResult(new ObjectIdWithType(request.Id, request.ObjectType));
        })
        .Role(RoleActionType.RoleAction.DocumentationView);
    }
}
