/*
 * Applies the shared id rule to the query's program id; whether the program exists is not checked
 * here.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetDetailedProgram;

public class GetDetailedProgramQueryValidator : AbstractValidator<GetDetailedProgramQuery>
{
    public GetDetailedProgramQueryValidator() =>
        CustomValidationRules.MustBeValidId(this.RuleFor(getDetailedProgramQuery =>
            getDetailedProgramQuery.Id));
}
