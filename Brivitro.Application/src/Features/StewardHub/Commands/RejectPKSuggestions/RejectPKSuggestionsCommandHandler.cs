/*
 * Rejects the primary-key suggestions the caller may act on and reports the rest. Permitted
 * suggestions come from the repository and go to the approver for rejection, and the unit of work
 * is then saved. The ids left over are returned as the failed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Errors;
using Brivitro.Application.Features.StewardHub.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;

internal sealed class RejectPKSuggestionsCommandHandler
    : ICommandRequestHandler<RejectPKSuggestionsCommand, RejectPKSuggestionsCommandResponse>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly ISuggestionApprover _suggestionApprover;
    public RejectPKSuggestionsCommandHandler(IUnitOfWork unitOfWork, ISuggestionApprover suggestionApprover)
    {
        _unitOfWork = unitOfWork;
        _suggestionApprover = suggestionApprover;
    }
    public async Task<Result<RejectPKSuggestionsCommandResponse>> Handle(RejectPKSuggestionsCommand request, CancellationToken cancellationToken)
    {
        IList<SuggestionsPrimaryKeys> permittedSuggestions = await _unitOfWork.StewardHubCompositeRepository
            .GetPermittedPkSuggestions(request.SuggestionIds, cancellationToken);
        // When none of the ids are permitted, the request fails without calling the approver or
        // saving.
        if (!permittedSuggestions.Any())
        {
            return Result<RejectPKSuggestionsCommandResponse>.Failure(PKSuggestionsErrors.rejectNotPermitted);
        }

        _suggestionApprover.RejectSuggestions(permittedSuggestions);
            
        // Evaluated lazily against the permitted list: ids 1, 2 and 3 with 1 and 3 permitted yield
        // 2, and an unpermitted id that is repeated appears repeatedly.
        IEnumerable<int> notPermittedSuggestions = request.SuggestionIds
                .Where(id => !permittedSuggestions.Any(suggestion => suggestion.SuggestionId == id));
        
        try
        {
            await _unitOfWork.SaveChangesAsync();
            return Result<RejectPKSuggestionsCommandResponse>.Success(
                new RejectPKSuggestionsCommandResponse(notPermittedSuggestions));
        }
        catch
        {
            // Any exception from the save maps to rejectDbFailure rather than propagating.
            return Result<RejectPKSuggestionsCommandResponse>.Failure(PKSuggestionsErrors.rejectDbFailure);
        }
    }
}
