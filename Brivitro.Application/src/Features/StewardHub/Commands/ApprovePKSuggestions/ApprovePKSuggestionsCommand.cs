/*
 * Carries a list of primary-key suggestions to approve, each with an id and an optional name, as a
 * mediator command, and admits it only for callers licensed for the StewardHub functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Commands.ApprovePKSuggestions;

public sealed class ApprovePKSuggestionsCommand : ICommandRequest<ApprovePKSuggestionsCommandResponse>
{
    public IList<VerifyPKSuggestionModel>? SuggestionsToApprove { get; init; }

    /// <summary>
    /// A null SuggestionsToApprove yields an empty sequence rather than null, so callers can
    /// enumerate the ids without a check.
    /// </summary>
    public IEnumerable<int> SuggestionIds => SuggestionsToApprove?.Select(suggestion => suggestion.SuggestionId) ?? [];
}

public record VerifyPKSuggestionModel(int SuggestionId, string? PkName);

public class ApprovePKSuggestionsCommandAuthorizer : PermissionAuthorizer<ApprovePKSuggestionsCommand>
{
    public ApprovePKSuggestionsCommandAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.StewardHub);
    }
}
