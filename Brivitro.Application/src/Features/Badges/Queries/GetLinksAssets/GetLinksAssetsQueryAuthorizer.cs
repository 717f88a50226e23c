/*
 * Requires the ApiAccess license functionality before a GetLinksAssetsQuery is handled; no role or
 * per-object requirement is declared, so the license alone gates this query.
 */
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Application.Common.MediatorAuthorizer;
using LicenseEnum = Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

public class GetLinksAssetsQueryAuthorizer : PermissionAuthorizer<GetLinksAssetsQuery>
{
    public GetLinksAssetsQueryAuthorizer()
    {
        Require()
        .License(LicenseEnum.Functionality.ApiAccess);
    }
}
