/*
 * Parameterless request to refresh StewardHub suggestions, expecting no response payload.
 */
using LicenseEnums = Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.StewardHub.Commands.RefreshSuggestions
{
    public record RefreshSuggestionsCommand : ICommandRequest
    {
    }
}
