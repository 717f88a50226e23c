/*
 * Deletes a glossary entry (term) and the records stored against it, all inside one database
 * transaction. The command carries only the term id. An authorizer requires the documentation-edit
 * role on that term. The handler then calls one private helper per related table, and each helper
 * hands the id to a repository on the shared unit of work. The helpers run in a fixed sequence
 * that ends with the term row itself. Nothing is committed until every step finishes, and any
 * exception rolls the whole set back and is reported as a failure result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using FluentValidation;
using MediatR;
using Brivitro.Application.Features.GlossaryEntries.Errors;

namespace Brivitro.Application.Features.GlossaryEntries.Commands.DeleteGlossaryEntry;

/// <summary>
/// Carries only the id of the term to delete; the validator in this folder checks that it is a
/// valid id of an existing glossary entry.
/// </summary>
public record DeleteGlossaryEntryCommand(int TermId) : ICommandRequest, IRequest<Result>;

/// <summary>
/// Builds the permission rule once, in the constructor. The object checked is the command's term id
/// paired with the string form of the Term object type, and the caller must hold the
/// DocumentationEdit role action on it.
/// </summary>
internal class DeleteGlossaryEntryCommandAuthorizer : PermissionAuthorizer<DeleteGlossaryEntryCommand>
{
    public DeleteGlossaryEntryCommandAuthorizer()
    {
        var termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);

        RequireFor(command => Task.FromResult(new ObjectIdWithType(command.TermId, termType)))
            .Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}

public class DeleteGlossaryEntryCommandHandler : ICommandRequestHandler<DeleteGlossaryEntryCommand>
{
    private IUnitOfWork unitOfWork;
    /// <summary>
    /// Object type passed to the generic repositories so that their deletes are scoped to terms;
    /// feedback and following use their own glossary-entry enums instead.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType termType;

    public DeleteGlossaryEntryCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork =  unitOfWork;
        termType = SharedObjectTypeEnum.ObjectType.Term;
    }

    /// <summary>
    /// Runs every step in sequence on the same transaction and turns the outcome into a Result, so
    /// callers get Success or the deleteError failure rather than an exception.
    /// </summary>
    public async Task<Result> Handle(DeleteGlossaryEntryCommand request, CancellationToken cancellationToken)
    {
        var transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);
        
        try
        {
            await RemoveFeedback(request.TermId, cancellationToken);
            await RemoveFollowing(request.TermId, cancellationToken);
            await RemoveCustomFieldValues(request.TermId, cancellationToken);
            await RemoveBadges(request.TermId, cancellationToken);
            await RemoveBookmarks(request.TermId,cancellationToken);
            await RemoveWorkflowStatusHistory(request.TermId, cancellationToken);
            await RemoveAreaLinks(request.TermId, cancellationToken);
            await RemoveDomainLinks(request.TermId, cancellationToken);
            // The parent update and the relationship removal both work on the glossary-entry
            // tables, and they run before RemoveTerm while the term still exists.
            await UpdateParentTerm(request.TermId, cancellationToken);
            await RemoveTermRelationship(request.TermId, cancellationToken);
            // The term row goes last, after every helper above has removed the rows stored against
            // its id.
            await RemoveTerm(request.TermId, cancellationToken);

            // The commit is reached only if no step threw, so none of the deletes above is
            // committed on its own.
            await transaction.CommitAsync(cancellationToken);

            return Result.Success();
        }
        catch
        {
            // Any exception lands here, cancellation included. The rollback undoes the steps that
            // already ran, for example feedback and badges deleted before a bookmark delete that
            // throws.
            await transaction.RollbackAsync();
            return Result.Failure(GlossaryEntryErrors.deleteError);
        }
        finally
        {
            // Runs on both the commit and rollback paths, releasing the transaction however Handle
            // exits.
            transaction?.Dispose();
        }
    }

    private Task RemoveFeedback(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.FeedbackRepository.DeleteFeedback(new List<int> { termId }, FeedbackObjectType.Glossary_Entry, cancellationToken);
    }
    
    private Task RemoveFollowing(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.FollowingRepository.DeleteFollowing(new List<int> { termId }, FollowingObjectTypeEnum.FollowingObjectType.Glossary_Entry, cancellationToken);
    }

    private Task RemoveCustomFieldValues(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(new List<int> { termId }, termType, cancellationToken);
    }

    private Task RemoveBadges(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.BadgeLinksRepository.DeleteBadges(new List<int> { termId }, termType, cancellationToken);
    }
    
    private Task RemoveBookmarks(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.BookmarksRepository.BulkDeleteBookmarks(new List<int> { termId }, termType, cancellationToken);
    }

    private Task RemoveWorkflowStatusHistory(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.WorkflowHistoryStatusesRepository.DeleteWorkflowStatusHistory(new List<int> { termId }, termType, cancellationToken);
    }

    private Task UpdateParentTerm(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.GlossaryEntriesRepository.UpdateParentEntry(termId, cancellationToken);
    }

    private Task RemoveTermRelationship(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.GlossaryEntryRelationshipsRepository.BulkDelete(termId, cancellationToken);
    }

    private Task RemoveAreaLinks(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.AreaLinksRepository.DeleteLinks(termId, termType, cancellationToken);
    }

    private Task RemoveDomainLinks(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.DomainLinksRepository.DeleteLinks(termId, termType, cancellationToken);
    }

    private Task RemoveTerm(int termId, CancellationToken cancellationToken)
    {
        return unitOfWork.GlossaryEntriesRepository.BulkDeleteTerms(new List<int>(){termId}, cancellationToken);
    }
}
