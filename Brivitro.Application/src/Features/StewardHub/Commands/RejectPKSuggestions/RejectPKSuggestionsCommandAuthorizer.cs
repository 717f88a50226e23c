/*
 * Requires the StewardHub licensed functionality before primary-key suggestions can be rejected;
 * the constructor registers only that license check and no further permission.
 */
using LicenseShared=Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.MediatorAuthorizer;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;

public class RejectPKSuggestionsCommandAuthorizer : PermissionAuthorizer<RejectPKSuggestionsCommand>
{
    public RejectPKSuggestionsCommandAuthorizer()
    {
        Require().License(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub);
    }
}
