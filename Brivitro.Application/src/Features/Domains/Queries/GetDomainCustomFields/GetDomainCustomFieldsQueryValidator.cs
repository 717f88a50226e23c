/*
 * Checks that a custom field query names a well-formed id and an existing domain. The existence
 * lookup runs only after the id check passes, and a failure reuses the not found code and message.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Domains.Queries.GetDomainCustomFields;

public class GetDomainCustomFieldsQueryValidator : AbstractValidator<GetDomainCustomFieldsQuery>
{
    public GetDomainCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DomainId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.DomainId)
                    .MustAsync(async (domainId, cancellationToken)
                        => await unitOfWork.DomainsRepository.ExistsAsync(domainId, cancellationToken))
                    .WithErrorCode(DomainErrors.notFound.Code)
                    .WithMessage(DomainErrors.notFound.Description);
            });
    }
}
