/*
 * Checks the requested domain type with MustSelfEditOrAnyChildren, which reads the domain
 * permission repository from the injected unit of work.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;

public class GetUnlinkedObjectsToDomainCountQueryValidator : AbstractValidator<GetUnlinkedObjectsToDomainCountQuery>
{
    public GetUnlinkedObjectsToDomainCountQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DomainType).MustSelfEditOrAnyChildren(unitOfWork.DomainPermissionsRepository);
    }
}
