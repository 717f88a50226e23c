/*
 * Requires only the ApiAccess license functionality before the badge link log count query runs; no
 * role or per-object requirement is declared.
 */
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Application.Common.MediatorAuthorizer;
using LicenseEnum = Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLogCount;

public class GetLinksLogCountQueryAuthorizer : PermissionAuthorizer<GetLinksLogCountQuery>
{
    public GetLinksLogCountQueryAuthorizer()
    {
        Require()
        .License(LicenseEnum.Functionality.ApiAccess);
    }
}
