/*
 * Lists the requested suggestion ids that were not approved, handing them to the shared steward
 * hub command response base.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.StewardHub.Responses;

namespace Brivitro.Application.Features.StewardHub.Commands.ApprovePKSuggestions;

public class ApprovePKSuggestionsCommandResponse(IEnumerable<int> failedSuggestionIds) : BaseStewardHubCommandResponse<int>(failedSuggestionIds);
