/*
 * Validates the program-domains query by applying MustBeValidId to its Id; this validator does not
 * check whether the program exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramDomains;

public class GetProgramDomainsQueryValidator : AbstractValidator<GetProgramDomainsQuery>
{
    public GetProgramDomainsQueryValidator()
    {
        RuleFor(getProgramDomainsQuery => getProgramDomainsQuery.Id)
            .MustBeValidId();
    }
}
