/*
 * Request listing the ids of primary-key suggestions to reject; the ids are set at creation
 * through an init-only property.
 */
using System.Collections.Generic;
using LicenseEnums = Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;

public sealed class RejectPKSuggestionsCommand : ICommandRequest<RejectPKSuggestionsCommandResponse>
{
    public IList<int> SuggestionIds { get; init; }
}
