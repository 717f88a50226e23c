/*
 * Validates the id in a delete request. It first checks the id's form through MustBeValidId and,
 * only if that passes, checks that a matching domain exists, reporting notFound's code and
 * description otherwise.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Domains.Commands.DeleteDomain;

public class DeleteDomainCommandValidator : AbstractValidator<DeleteDomainCommand>
{
    public DeleteDomainCommandValidator(IUnitOfWork unitOfWork)
    {
        // The existence check is a dependent rule, so it only queries the repository after the id
        // has passed MustBeValidId.
        RuleFor(command => command.DomainId)
            .MustBeValidId()
            .DependentRules(
                () =>
                {
                    RuleFor(query => query.DomainId)
                        .MustAsync(async (domainId, cancellationToken) =>
                        {
                            // The validator's cancellation token is passed through to the
                            // repository lookup, and a false result fails the rule.
                            return await unitOfWork.DomainsRepository.ExistsAsync(domainId, cancellationToken);
                        }).WithErrorCode(DomainErrors.notFound.Code)
                        .WithMessage(DomainErrors.notFound.Description);
                });
    }
}
