/*
 * Approves primary key suggestions within one unit of work. The handler loads those requested
 * suggestions that the repository reports as permitted, and fails at once if there are none. For
 * each permitted suggestion it creates a primary key constraint with one key column. It then marks
 * the suggestions approved through the approver service and saves. Ids that were not found among
 * the permitted suggestions come back in the response instead of failing the whole command.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.StewardHub.Errors;
using MediatR;

namespace Brivitro.Application.Features.StewardHub.Commands.ApprovePKSuggestions;

internal sealed class ApprovePKSuggestionsCommandHandler : ICommandRequestHandler<ApprovePKSuggestionsCommand, ApprovePKSuggestionsCommandResponse>
{
    private IUnitOfWork unitOfWork;
    private ISuggestionApprover suggestionApprover;

    public ApprovePKSuggestionsCommandHandler(IUnitOfWork unitOfWork, ISuggestionApprover suggestionApprover)
    {
        this.unitOfWork = unitOfWork;
        this.suggestionApprover = suggestionApprover;
    }
    
    public async Task<Result<ApprovePKSuggestionsCommandResponse>> Handle(ApprovePKSuggestionsCommand request, CancellationToken cancellationToken)
    {
        var permittedSuggestions = await GetPermittedSuggestions(request, cancellationToken);

        // An empty permitted list covers both an empty request and one where no id is allowed. In
        // that case no constraint is inserted and nothing is saved.
        if (!permittedSuggestions.Any())
        {
            return Result<ApprovePKSuggestionsCommandResponse>.Failure(PKSuggestionsErrors.approveNotPermitted);
        }

        // Deferred query, enumerated only when the response is read. Any id absent from the
        // permitted list is reported back as not approved.
        var notPermittedSuggestions = request.SuggestionIds.Where(id => !permittedSuggestions.Any(suggestion => suggestion.SuggestionId == id));

        await InsertUniqueConstraints(permittedSuggestions, request.SuggestionsToApprove, cancellationToken);
        
        suggestionApprover.ApproveSuggestions(permittedSuggestions);

        try
        {
            // One save follows both the constraint inserts and the approvals. Only an exception
            // from this save becomes approveDbFailure, because the earlier inserts sit outside the
            // try.
            await unitOfWork.SaveChangesAsync();
            return Result<ApprovePKSuggestionsCommandResponse>.Success(new ApprovePKSuggestionsCommandResponse(notPermittedSuggestions));
        }
        catch
        {
            return Result<ApprovePKSuggestionsCommandResponse>.Failure(PKSuggestionsErrors.approveDbFailure);
        }
    }

    /// <summary>
    /// For each permitted suggestion, the key name is the one sent in the command for that
    /// suggestion id, or the stored PkName when the sent name is null. For example, suggestion 7
    /// sent with a null PkName keeps its suggested name. A command entry is expected to exist
    /// because the permitted ids are drawn from SuggestionsToApprove. The new constraint then
    /// receives the suggestion's column as its key column.
    /// </summary>
    private async Task InsertUniqueConstraints(IList<SuggestionsPrimaryKeys> permittedSuggestions, IList<VerifyPKSuggestionModel> suggestionCommandModels, CancellationToken cancellationToken = default)
    {
        foreach (var suggestion in permittedSuggestions)
        {
            var ucName = suggestionCommandModels.FirstOrDefault(cmd => cmd.SuggestionId == suggestion.SuggestionId)
                    .PkName ?? suggestion.PkName;

            var uc = await unitOfWork.UniqueConstraintsRepository.InsertPrimaryKey(suggestion.TableId, ucName, cancellationToken);
            await unitOfWork.UniqueConstraintsRepository.InsertUniqueKeyColumn(suggestion.ColumnId, uc);
        }
    }

    /// <summary>
    /// Only the ids from SuggestionsToApprove go to the repository, which returns the subset the
    /// caller may approve.
    /// </summary>
    private Task<IList<SuggestionsPrimaryKeys>> GetPermittedSuggestions(ApprovePKSuggestionsCommand request, CancellationToken cancellationToken = default)
    {
        var suggestionsToApprove = request.SuggestionsToApprove.Select(suggestion => suggestion.SuggestionId);
        return unitOfWork.StewardHubCompositeRepository.GetPermittedPkSuggestions(suggestionsToApprove, cancellationToken);
    }
}
