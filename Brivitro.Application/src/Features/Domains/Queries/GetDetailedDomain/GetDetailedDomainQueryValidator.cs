/*
 * Rejects a detailed domain query whose id is not well-formed.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Domains.Queries.GetDetailedDomain;

public class GetDetailedDomainQueryValidator : AbstractValidator<GetDetailedDomainQuery>
{
    public GetDetailedDomainQueryValidator() => RuleFor(getDetailedDomainQuery => 
        getDetailedDomainQuery.Id).MustBeValidId();
}
