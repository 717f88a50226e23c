/*
 * Validates the custom-fields query in two stages. The ProgramId must first pass MustBeValidId,
 * and only then is the repository asked whether that program exists, so an ill-formed id never
 * reaches the lookup.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Programs.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramCustomFields;

public class GetProgramCustomFieldsQueryValidator : AbstractValidator<GetProgramCustomFieldsQuery>
{
    public GetProgramCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.ProgramId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // This rule is asynchronous, so the validator has to be run through ValidateAsync.
                // When the program is missing, the rule reports the program not-found error code
                // and description.
                RuleFor(query => query.ProgramId)
                    .MustAsync(async (programId, cancellationToken)
                        => await unitOfWork.ProgramsRepository.ExistsAsync(programId, cancellationToken))
                    .WithErrorCode(ProgramErrors.notFound.Code)
                    .WithMessage(ProgramErrors.notFound.Description);
            });
    }
}
