/*
 * Validates the program-parameters query: only the Id is checked, with MustBeValidId, and
 * ParametersQueryParameters has no rules here.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramParameters;

public class GetProgramParametersQueryValidator : AbstractValidator<GetProgramParametersQuery>
{
    public GetProgramParametersQueryValidator()
    {
        RuleFor(getProgramParametersQuery => getProgramParametersQuery.Id)
            .MustBeValidId();
    }
}
