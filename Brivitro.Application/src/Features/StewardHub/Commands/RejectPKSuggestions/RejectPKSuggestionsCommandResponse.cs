/*
 * Result of rejecting primary-key suggestions, holding the requested ids that were not permitted,
 * via the shared StewardHub response base.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.StewardHub.Responses;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;

public class RejectPKSuggestionsCommandResponse : BaseStewardHubCommandResponse<int>
{
    public RejectPKSuggestionsCommandResponse(IEnumerable<int> failedSuggestionIds)
        : base(failedSuggestionIds)
    {
    }
}
