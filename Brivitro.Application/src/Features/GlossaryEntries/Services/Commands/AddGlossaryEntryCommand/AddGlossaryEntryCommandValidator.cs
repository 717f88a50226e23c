/*
 * Validates an add-glossary-entry command field by field, tagging each rule with one of the
 * error-code constants. Each id rule first requires a positive value and only then asks the unit
 * of work whether the id exists, so malformed ids never reach the database. GetValidationErrors
 * runs the whole rule set and converts each failure into an ApplicationError.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.CustomFields.Services;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using FluentValidation;
using FluentValidation.Results;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.AddGlossaryEntryCommand;

public class AddGlossaryEntryCommandValidator : AbstractValidator<Commands.AddGlossaryEntryCommand.AddGlossaryEntryCommand>
{
    /// <summary>
    /// Codes attached to failures through WithErrorCode; GetValidationErrors copies them into the
    /// code of each ApplicationError.
    /// </summary>
    public const string INVALID_TITLE = "INVALID_TITLE";
    public const string INVALID_WORKFLOW_STATUS_ID = "INVALID_WORKFLOW_STATUS_ID";
    public const string INVALID_GLOSSARY_ID = "INVALID__GLOSSARY_ID";
    public const string INVALID_TERM_TYPE_ID = "INVALID_TERM_TYPE_ID";
    public const string INVALID_CUSTOM_FIELD_NAME = "INVALID_CUSTOM_FIELD_NAME";
    public const string INVALID_PARENT_ID = "INVALID_PARENT_ID";
    public const string INVALID_DESCRIPTION = "INVALID_DESCRIPTION";

    public AddGlossaryEntryCommandValidator(IUnitOfWork unitOfWork)
    {
        TitleRules();
        CustomFieldsRules();
        GlossaryIdRules(unitOfWork);
        TermTypeRules(unitOfWork);
        WorkflowStatusRules(unitOfWork);
        ParentIdRules(unitOfWork);
        DescriptionRules();
    }

    /// <summary>
    /// Awaits ValidateAsync without a cancellation token and projects each failure to its code and
    /// message, so a valid command yields an empty sequence.
    /// </summary>
    public async Task<IEnumerable<ApplicationError>> GetValidationErrors(Commands.AddGlossaryEntryCommand.AddGlossaryEntryCommand addGlossaryEntryCommand)
    {
        var validationResult = await ValidateAsync(addGlossaryEntryCommand);

        return validationResult.Errors.Select(x => new ApplicationError(x.ErrorCode, x.ErrorMessage));
    }

    private void TitleRules()
    {
        RuleFor(glossaryEntryRequest => glossaryEntryRequest.Title)
            .NotEmpty()
            .WithErrorCode(INVALID_TITLE);
    }

    private void CustomFieldsRules()
    {
        // A null or empty CustomFields skips the rule entirely; otherwise every key is checked.
        When(request => request.CustomFields?.Any() == true, () =>
        {
            RuleForEach(request => request.CustomFields)
                .Must((req, field) => CustomFieldNameValidator.Validate(field.Key))
                .WithMessage((req, field) => ApplicationErrors.InvalidCustomFieldName(field.Key).Description)
                .WithErrorCode(INVALID_CUSTOM_FIELD_NAME);
        });
    }

    private void GlossaryIdRules(IUnitOfWork unitOfWork)
    {
        RuleFor(glossaryEntryRequest => glossaryEntryRequest.GlossaryId)
            .GreaterThan(0)
            .WithErrorCode(INVALID_GLOSSARY_ID)
            .DependentRules(() =>
            {
                // Runs only after the positivity check passes; a positive id with no matching
                // glossary fails with the same code and the message below.
                RuleFor(glossaryEntryRequest => glossaryEntryRequest.GlossaryId)
                    .MustAsync(async (glossaryId, cancellationToken) =>
                        await unitOfWork.GlossariesRepository.ExistsAsync(glossaryId, cancellationToken)
                    )
                    .WithMessage("The provided glossary ID does not exist, or the existing entry is not a glossary.")
                    .WithErrorCode(INVALID_GLOSSARY_ID);
            });
    }

    private void TermTypeRules(IUnitOfWork unitOfWork)
    {
        // Uses the same two-stage pattern as GlossaryId: the value must be positive first, then it
        // is looked up in the entry-types repository, and both failures share
        // INVALID_TERM_TYPE_ID.
        RuleFor(glossaryEntryRequest => glossaryEntryRequest.TypeId)
            .GreaterThan(0)
            .WithErrorCode(INVALID_TERM_TYPE_ID)
            .DependentRules(() =>
            {
                RuleFor(glossaryEntryRequest => glossaryEntryRequest.TypeId)
                    .MustAsync(async (typeId, cancellationToken) =>
                        await unitOfWork.GlossaryEntryTypesRepository.ExistsAsync(typeId, cancellationToken)
                    )
                    .WithMessage("The provided term type ID does not exist.")
                    .WithErrorCode(INVALID_TERM_TYPE_ID);
            });
    }

    private void WorkflowStatusRules(IUnitOfWork unitOfWork)
    {
        RuleFor(glossaryEntryRequest => glossaryEntryRequest.WorkflowStatusId)
            .GreaterThan(0)
            .WithErrorCode(INVALID_WORKFLOW_STATUS_ID)
            .DependentRules(() =>
            {
                RuleFor(glossaryEntryRequest => glossaryEntryRequest.WorkflowStatusId)
                    .MustAsync(async (workflowStatusId, cancellationToken) =>
                        await unitOfWork.WorkflowStatusesRepository.ExistsAsync(workflowStatusId, cancellationToken)
                    )
                    .WithMessage("The provided workflow status ID does not exist.")
                    .WithErrorCode(INVALID_WORKFLOW_STATUS_ID);
            });
    }

    private void ParentIdRules(IUnitOfWork unitOfWork)
    {
        // Splits ParentId into two branches. A negative value such as -3 gets only the
        // GreaterThan(0) rule, which fails with INVALID_PARENT_ID and makes no query. All other
        // values go to the Otherwise branch: null, zero and positive ids.
        When(glossaryEntryRequest => glossaryEntryRequest.ParentId.HasValue
              && glossaryEntryRequest.ParentId.Value < 0, () =>
        {
            RuleFor(glossaryEntryRequest => glossaryEntryRequest.ParentId)
                .GreaterThan(0)
                .WithErrorCode(INVALID_PARENT_ID);
        }).Otherwise(() =>
        {
            RuleFor(glossaryEntryRequest => glossaryEntryRequest.ParentId)
                .MustAsync(async (parentId, cancellationToken) =>
                {
                    // An absent ParentId passes without a lookup.
                    if (!parentId.HasValue) return true;
                    // Existence is tested by projecting the parent to SimpleGlossaryEntryResponse
                    // through the without-permissions query, and a null projection fails the rule.
                    // A ParentId of 0 also reaches this lookup.
                    return await unitOfWork.GlossaryEntriesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<Public.Models.Public.v1.Features.GlossaryEntries.SimpleGlossaryEntryResponse>(parentId.Value, cancellationToken) != null;
                })
                .WithMessage("The provided parent ID does not exist.")
                .WithErrorCode(INVALID_PARENT_ID);
        });
    }

    private void DescriptionRules()
    {
        // Rejects text that DescriptionTool.IsHtml flags; no emptiness rule applies to Description
        // here.
        RuleFor(glossaryEntryRequest => glossaryEntryRequest.Description)
            .Must(description => !DescriptionTool.IsHtml(description))
            .WithMessage("HTML tags and entities are not supported.")
            .WithErrorCode(INVALID_DESCRIPTION);
    }
}
