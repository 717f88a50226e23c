/*
 * Validates a custom field write. The domain id must be well-formed and must name an existing
 * domain, and the field values must pass the checks built from the value validator factory.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using FluentValidation;

namespace Brivitro.Application.Features.Domains.Commands.PutDomainCustomFields;

public class PutDomainCustomFieldsCommandValidator : AbstractValidator<PutDomainCustomFieldsCommand>
{
    public PutDomainCustomFieldsCommandValidator(IUnitOfWork unitOfWork, ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        // DependentRules runs the existence lookup only when the id passes MustBeValidId. A
        // malformed id therefore never triggers a repository query and yields one error instead of
        // two.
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
        
        // Field values are checked independently of the id rules, so their errors are reported
        // even when the id fails.
        RuleFor(command => command.CustomFields.Fields)
            .MustBeValid(unitOfWork, fieldValueValidatorFactory);
    }
}
