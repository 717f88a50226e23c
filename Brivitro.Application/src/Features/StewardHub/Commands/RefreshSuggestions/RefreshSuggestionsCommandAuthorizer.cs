/*
 * Declares, through the PermissionAuthorizer base's Require() builder, that
 * RefreshSuggestionsCommand needs the StewardHub licence functionality.
 */
using LicenseShared=Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.MediatorAuthorizer;

namespace Brivitro.Application.Features.StewardHub.Commands.RefreshSuggestions
{
    public class RefreshSuggestionsCommandAuthorizer : PermissionAuthorizer<RefreshSuggestionsCommand>
    {
        /// <summary>
        /// No other requirement is chained, so the licence is the only condition declared.
        /// </summary>
        public RefreshSuggestionsCommandAuthorizer()
        {
            // Licence-gated like the other steward hub commands.
            Require().License(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub);
        }
    }
}
