/*
 * Validates a request to assign a user-type custom field to a set of objects. The object list must
 * be non-empty, the custom field must exist with type "USER", and the user must be active. Both
 * database checks are dependent rules, so each runs only after its id has passed MustBeValidId,
 * and a further When guard requires that id to be positive.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Features.StewardHub.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;

public class AssignUserCFToObjectsCommandValidator : AbstractValidator<AssignUserCFToObjectsCommand>
{
    public AssignUserCFToObjectsCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(setUserCFToObjectsCommand => setUserCFToObjectsCommand.ObjectList)
            .NotEmpty();
        RuleFor(setUserCFToObjectsCommand => setUserCFToObjectsCommand.CustomFieldId).MustBeValidId().DependentRules(
            () =>
            {
                // Loads the field definition through the cached lookup. A missing field fails the
                // same way as a field of another type, with the cfNotTypeUser code and message.
                RuleFor(setUserCFToObjectsCommand => setUserCFToObjectsCommand)
                    .MustAsync(async (setUserCFToObjectsCommand, cancellationToken) =>
                    {
                        var customField = await unitOfWork.CustomFieldsRepository
                            .GetDefinitionWithClassificatorByIdFromCache(setUserCFToObjectsCommand.CustomFieldId,
                                cancellationToken);
                        return customField != null && customField.Type == "USER";
                    })
                    .When(getObjectsWithUnassignedUserCFQuery =>
                        getObjectsWithUnassignedUserCFQuery.CustomFieldId > 0)
                    .WithMessage(CustomFieldErrors.cfNotTypeUser.Description)
                    .WithErrorCode(CustomFieldErrors.cfNotTypeUser.Code);
            });
        RuleFor(updateReportTitleCommand => updateReportTitleCommand.UserId).MustBeValidId().DependentRules(() =>
        {
            // Asks the users repository whether the user is active and reports userNotActive when
            // it is not.
            RuleFor(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery)
                .MustAsync(
                    async (getObjectsWithUnassignedUserCFQuery, cancellationToken) => await unitOfWork.UsersRepository
                        .IsActiveUserAsync(getObjectsWithUnassignedUserCFQuery.UserId, cancellationToken))
                .When(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery.UserId > 0)
                .WithMessage(UnassignedToCFErrors.userNotActive.Description)
                .WithErrorCode(UnassignedToCFErrors.userNotActive.Code);
        });
    }
}
