/*
 * Approves one term suggestion by creating a glossary term titled with the suggested name, linking
 * it to columns the caller may edit, and marking the suggestion approved. The validator checks the
 * ids. The authorizer requires the StewardHub license and the DocumentationEdit role on the
 * glossary, and also on the parent term when one is given. The handler then saves through the
 * shared unit of work at three points: after inserting the term, after adding the column mappings
 * and after approving the suggestion. The response lists the requested column ids that ended up
 * unlinked.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.StewardHub.Responses;
using Brivitro.Application.Features.StewardHub.Services;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.UseCases.GetDefaultWorkflowStatus;
using Brivitro.Helpers.Extensions;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using FluentValidation;
using MediatR;

namespace Brivitro.Application.Features.StewardHub.Commands.ApproveTermSuggestions;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class ApproveTermSuggestionsCommand : ICommandRequest<ApproveTermSuggestionsCommandResponse>
{
    /// <summary>
    ///     Task ID for which we approving term suggestion.
    /// </summary>
    public int SuggestionId { get; init; }

    /// <summary>
    ///     Term type ID.
    /// </summary>
    public int TermTypeId { get; init; }

    /// <summary>
    ///     Glossary ID.
    /// </summary>
    public int GlossaryId { get; init; }

    /// <summary>
    ///     Parent term ID.
    /// </summary>
    public int? ParentTermId { get; init; }

    /// <summary>
    ///     Indicates if the user wants to link all suggested columns for this term to Term.
    /// </summary>
    public bool LinkAllSuggestedColumns { get; init; }

    /// <summary>
    ///     Column IDs that should be linked to this term. Important, this can be not full collection of
    ///     suggested columns. Only selected user columns that he wants to link.
    /// </summary>
    public ICollection<int> ColumnIdsToLink { get; init; }
}

public class ApproveTermSuggestionsCommandValidator : AbstractValidator<ApproveTermSuggestionsCommand>
{
    public ApproveTermSuggestionsCommandValidator()
    {
        RuleFor(cmd => cmd.SuggestionId).MustBeValidId();
        RuleFor(cmd => cmd.GlossaryId).MustBeValidId();
        RuleFor(cmd => cmd.TermTypeId).MustBeValidId();
        // The handler ignores ColumnIdsToLink when LinkAllSuggestedColumns is true, so its entries
        // are validated only in the other case.
        RuleForEach(cmd => cmd.ColumnIdsToLink).MustBeValidId().When(cmd => !cmd.LinkAllSuggestedColumns);
        RuleFor(cmd => cmd.ParentTermId.Value).MustBeValidId().When(cmd => cmd.ParentTermId.HasValue);
    }
}

public class ApproveTermSuggestionsCommandAuthorizer : PermissionAuthorizer<ApproveTermSuggestionsCommand>
{
    public ApproveTermSuggestionsCommandAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.StewardHub);

        // The role is checked against GlossaryId, the same value that becomes the new term's
        // DatabaseId.
        RequireFor(request =>
            Task.FromResult(new ObjectIdWithType(request.GlossaryId,
                SharedObjectTypeEnum.ObjectType.Glossary))).Role(RoleActionType.RoleAction.DocumentationEdit);

        // The When guard keeps the ParentTermId!.Value selector from running for a term that has
        // no parent.
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ParentTermId!.Value,
            SharedObjectTypeEnum.ObjectType.Term))).Role(RoleActionType.RoleAction.DocumentationEdit)
            .When(request => request.ParentTermId.HasValue);
    }
}

internal sealed class ApproveTermSuggestionsCommandHandler(
    IUnitOfWork unitOfWork,
    ISuggestionApprover suggestionApprover,
    IMediator mediator,
    IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService) : ICommandRequestHandler<
    ApproveTermSuggestionsCommand,
    ApproveTermSuggestionsCommandResponse>
{
    /// <summary>
    /// Order matters: the columns are checked before the term is inserted and saved, so no term
    /// is created when no permitted column is found and the call fails.
    /// </summary>
    public async Task<Result<ApproveTermSuggestionsCommandResponse>> Handle(ApproveTermSuggestionsCommand request,
        CancellationToken cancellationToken)
    {
        // A suggestion id that matches no row gives null, and the command ends with notFound
        // before anything is written.
        var suggestion = await GetTermSuggestion(request.SuggestionId, cancellationToken);
        if (suggestion is null)
        {
            return Result<ApproveTermSuggestionsCommandResponse>.Failure(
                Errors.TermSuggestionsErrors.notFound);
        }

        // suggestion.Term is the suggested term name, used both to look up the suggested columns
        // and as the new term's title.
        var columnsWithEditPermissions = await GetColumnsToLink(request, suggestion.Term, cancellationToken);
        // Failing with notFound here leaves no new term and the suggestion not approved.
        if (columnsWithEditPermissions.IsNullOrEmpty())
        {
            return Result<ApproveTermSuggestionsCommandResponse>.Failure(
                Errors.TermSuggestionsErrors.notFound);
        }

        var insertedTerm = await InsertGlossaryTerm(request, suggestion.Term, cancellationToken);

        await LinkTermToColumns(insertedTerm, columnsWithEditPermissions, cancellationToken);

        await ApproveSuggestion(suggestion, cancellationToken);
        // Not-permitted ids are computed from the request, not from the database, so they reflect
        // exactly what the caller asked for.
        return new ApproveTermSuggestionsCommandResponse(GetNotPermittedColumns(request, columnsWithEditPermissions));
    }

    /// <summary>
    /// Builds one GlossaryMappings per permitted column, with the column's parent object as
    /// ObjectId/ObjectType and the column itself as the element, all pointing at the already saved
    /// term.
    /// </summary>
    private async Task LinkTermToColumns(GlossaryTerms term,
        IList<ColumnWithParentObjectModel> permittedColumns, CancellationToken cancellationToken = default)
    {
        var columnObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);

        var termMappings =
            permittedColumns.Select(columnWithParent => new GlossaryMappings
            {
                ObjectId = columnWithParent.Parent.Id,
                ObjectType = columnWithParent.Parent.Type,
                ElementId = columnWithParent.Column.Id,
                ElementType = columnObjectType,
                Term = term
            });
        await unitOfWork.GlossaryMappingsRepository.AddRangeAsync(termMappings);
        await unitOfWork.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// Ids come either from every column suggested for the term name or from the caller's
    /// selection, then the repository projection keeps only columns the caller can edit, paired
    /// with their parent object.
    /// </summary>
    private async Task<IList<ColumnWithParentObjectModel>> GetColumnsToLink(ApproveTermSuggestionsCommand request,
        string termName,
        CancellationToken cancellationToken = default)
    {
        var validColumnIds = request.LinkAllSuggestedColumns
            ? await unitOfWork.TermSuggestionsRepository.GetColumnIdsForTermSuggestion(termName, cancellationToken)
            : request.ColumnIdsToLink;

        return await unitOfWork.ColumnsRepository
            .ProjectToListWithEditPermissionsAsync<ColumnWithParentObjectModel>(validColumnIds, cancellationToken);
    }

    /// <summary>
    /// The term gets the Term type's default workflow status. It is saved before the history entry
    /// is added because that entry is keyed by insertedTerm.TermId.
    /// </summary>
    private async Task<GlossaryTerms> InsertGlossaryTerm(ApproveTermSuggestionsCommand request, string termName,
        CancellationToken cancellationToken = default)
    {
        var defaultGlossaryTermStatus = await GetDefaultTermWorkflowStatus(cancellationToken);
        var term = new GlossaryTerms
        {
            Title = termName,
            DatabaseId = request.GlossaryId,
            TypeId = request.TermTypeId,
            ParentId = request.ParentTermId,
            WorkflowStatusId = defaultGlossaryTermStatus.WorkflowStatusId
        };
        var insertedTerm = await unitOfWork.GlossaryEntriesRepository.AddAsync(term, cancellationToken);
        await unitOfWork.SaveChangesAsync(cancellationToken);

        await workflowStatusHistoryCommandService.Add(SharedObjectTypeEnum.ObjectType.Term,
            insertedTerm.TermId,
            defaultGlossaryTermStatus);
        return insertedTerm;
    }

    /// <summary>
    /// The single id is wrapped in an array for the batch lookup. The ?. covers a null result, and
    /// FirstOrDefault gives null when no row matched.
    /// </summary>
    private async Task<SuggestionsGlossaryTerms?> GetTermSuggestion(int suggestionId,
        CancellationToken cancellationToken = default)
    {
        return (await unitOfWork.TermSuggestionsRepository.GetTermSuggestionsByIds(
            new[] { suggestionId },
            cancellationToken))?.FirstOrDefault();
    }

    /// <summary>
    /// Asks the mediator for the default workflow status of the Term object type and unwraps the
    /// Value of its result.
    /// </summary>
    private async Task<WorkflowStatuses> GetDefaultTermWorkflowStatus(CancellationToken cancellationToken = default)
    {
        var query = new GetDefaultWorkflowStatusQuery
        {
            ObjectType = SharedObjectTypeEnum.ObjectType.Term
        };
        return (await mediator.Send(query, cancellationToken)).Value;
    }

    /// <summary>
    /// suggestionApprover marks the suggestion, and the following SaveChangesAsync persists that
    /// change.
    /// </summary>
    private Task ApproveSuggestion(SuggestionsGlossaryTerms suggestion,
        CancellationToken cancellationToken = default)
    {
        suggestionApprover.ApproveSuggestions([suggestion]);

        return unitOfWork.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// When all suggested columns were requested, nothing counts as refused. Otherwise, for
    /// example, a request of {1, 2, 3} with permitted columns {1, 3} returns {2}.
    /// </summary>
    private IEnumerable<int> GetNotPermittedColumns(ApproveTermSuggestionsCommand request,
        IList<ColumnWithParentObjectModel> permittedColumns)
    {
        if (request.LinkAllSuggestedColumns)
        {
            return [];
        }

        return request.ColumnIdsToLink.Except(permittedColumns.Select(col => col.Column.Id));
    }
}
