/*
 * Rejects a domain tooltip query whose id is not a valid id or names no stored domain, reporting
 * the domain not-found error code and message.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using FluentValidation;
using System;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip
{
    public class GetDomainTooltipQueryValidator : AbstractValidator<GetDomainTooltipQuery>
    {
        public GetDomainTooltipQueryValidator(IUnitOfWork unitOfWork)
        {
            // DependentRules runs the repository existence check only after MustBeValidId passes,
            // so malformed ids never reach the database.
            RuleFor(x => x.ObjectId).MustBeValidId()
                .DependentRules(() =>
                {
                    RuleFor(x => x.ObjectId).MustAsync(async (objectId, cancellation) =>
                    {
                        return await unitOfWork.DomainsRepository.ExistsAsync(objectId, cancellation);
                    }).WithErrorCode(DomainErrors.notFound.Code).WithMessage(DomainErrors.notFound.Description);
                });
        }
    }
}
