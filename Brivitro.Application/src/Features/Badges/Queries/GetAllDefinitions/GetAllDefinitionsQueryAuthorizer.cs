/*
 * Gates the get-all-definitions query on licensing: the constructor registers, through the base
 * permission authorizer, a required license for the BadgesAssetsLinks functionality.
 */
using Brivitro.Application.Authorizers;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitions;

public class GetAllDefinitionsQueryAuthorizer : PermissionAuthorizer<GetAllDefinitionsQuery>
{
    public GetAllDefinitionsQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.BadgesAssetsLinks);
    }
}
