/*
 * Restricts the reject-term-suggestions command to callers whose license includes the StewardHub
 * functionality; the constructor registers that one requirement.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;

public class RejectTermSuggestionsCommandAuthorizer : PermissionAuthorizer<RejectTermSuggestionsCommand>
{
    public RejectTermSuggestionsCommandAuthorizer()
    {
        Require()
        .License(FunctionalityEnum.Functionality.StewardHub);
    }
}
