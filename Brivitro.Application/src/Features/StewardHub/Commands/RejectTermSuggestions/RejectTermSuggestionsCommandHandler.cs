/*
 * Rejects a batch of term suggestions by loading them by id through the unit of work and handing
 * them to the suggestion approver. It then saves once, so all changes go out in a single call.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;

internal sealed class RejectTermSuggestionsCommandHandler : ICommandRequestHandler<RejectTermSuggestionsCommand, RejectTermSuggestionsCommandResponse>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly ISuggestionApprover _suggestionApprover;

    public RejectTermSuggestionsCommandHandler(
        IUnitOfWork unitOfWork, 
        ISuggestionApprover suggestionApprover)
    {
        _unitOfWork = unitOfWork;
        _suggestionApprover = suggestionApprover;
    }

    public async Task<Result<RejectTermSuggestionsCommandResponse>> Handle(RejectTermSuggestionsCommand request, CancellationToken cancellationToken)
    {
        var suggestions = await _unitOfWork.TermSuggestionsRepository.GetTermSuggestionsByIds(request.SuggestionIds, cancellationToken);
        _suggestionApprover.RejectSuggestions(suggestions);

        // Saving after the approver runs is what persists the rejection; without it the approver's
        // changes stay in the unit of work and are never written.
        await _unitOfWork.SaveChangesAsync();

        // The response always carries an empty list of failed ids, whatever was loaded.
        return Result<RejectTermSuggestionsCommandResponse>.Success(new([]));
    }
}
