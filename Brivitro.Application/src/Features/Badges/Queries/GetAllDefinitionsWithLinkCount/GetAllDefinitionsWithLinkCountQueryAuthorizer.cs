/*
 * Registers two access requirements for the definitions-with-link-count query in the constructor,
 * a functionality licence and a role action, so a caller must pass both before the query runs.
 */
using Brivitro.Application.Authorizers;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitionsWithLinkCount;

/// <summary>
/// Requires both the BadgesAssetsLinks licence and the BadgesAssetsLinksRead role.
/// </summary>
public class GetAllDefinitionsWithLinkCountQueryAuthorizer : PermissionAuthorizer<GetAllDefinitionsWithLinkCountQuery>
{
    public GetAllDefinitionsWithLinkCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.BadgesAssetsLinks);
        // The role demanded is the documentation-view action, checked in addition to the licence
        // above.
        Require().Role(RoleActionType.RoleAction.DocumentationView);
    }
}
