/*
 * Response for term-suggestion approval that passes the ids of unlinked requested columns to the
 * shared StewardHub base response.
 */
using Brivitro.Application.Features.StewardHub.Responses;

namespace Brivitro.Application.Features.StewardHub.Commands.ApproveTermSuggestions;

public class ApproveTermSuggestionsCommandResponse : BaseStewardHubCommandResponse<int>
{
    public ApproveTermSuggestionsCommandResponse(
        IEnumerable<int> failedLinkColumnIds) : base(
        failedLinkColumnIds)
    {
    }
}
