/*
 * Validates a domain history request by requiring a valid id and then, in a child rule, checking
 * that the domains repository reports the domain as existing. A missing domain yields the domain
 * not-found message and code.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDomainSummaryHistory;

public sealed class GetDataQualityDomainSummaryHistoryQueryValidator : AbstractValidator<GetDataQualityDomainSummaryHistoryQuery>
{
    public GetDataQualityDomainSummaryHistoryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DomainId).MustBeValidId().ChildRules(domainId =>
        {
			domainId.RuleFor(id => id)
                .MustAsync((id, cancellationToken) => unitOfWork.DomainsRepository.ExistsAsync(id, cancellationToken))
                .WithMessage(DomainErrors.notFound.Description)
                .WithErrorCode(DomainErrors.notFound.Code);
        });
    }
}
