/*
 * Command carrying the ids of term suggestions to reject; its handler answers with a response
 * listing failed ids.
 */
using System.Collections.Generic;
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;

public class RejectTermSuggestionsCommand : ICommandRequest<RejectTermSuggestionsCommandResponse>
{
    public IList<int> SuggestionIds { get; init; }
}
