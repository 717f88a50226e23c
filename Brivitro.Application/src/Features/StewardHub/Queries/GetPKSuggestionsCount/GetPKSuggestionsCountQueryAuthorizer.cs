/*
 * Restricts the PK suggestions count query to callers whose license includes the StewardHub
 * functionality; no other requirement is registered.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;

public class GetPKSuggestionsCountQueryAuthorizer : PermissionAuthorizer<GetPKSuggestionsCountQuery>
{
    public GetPKSuggestionsCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.StewardHub);
    }
}
