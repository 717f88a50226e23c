/*
 * Response for the reject command; it passes the ids of suggestions that could not be rejected to
 * the shared StewardHub base response.
 */
using Brivitro.Application.Features.StewardHub.Responses;
using System.Collections.Generic;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;

public class RejectTermSuggestionsCommandResponse : BaseStewardHubCommandResponse<int>
{
    public RejectTermSuggestionsCommandResponse(IEnumerable<int> failedSuggestionIds) : base(failedSuggestionIds)
    {
    }
}
