/*
 * Rejects a simple program query whose id fails the shared valid-id rule.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetSimpleProgram;

using Brivitro.Application.Common.Validations;
using FluentValidation;

public class GetSimpleProgramQueryValidator : AbstractValidator<GetSimpleProgramQuery>
{
    public GetSimpleProgramQueryValidator()
    {
        this.RuleFor(getSimpleProgramQuery => getSimpleProgramQuery.Id).MustBeValidId();
    }
}
