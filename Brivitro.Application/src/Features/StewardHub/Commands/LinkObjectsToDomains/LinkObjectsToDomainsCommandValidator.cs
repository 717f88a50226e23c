/*
 * Rejects a link request unless both lists are non-empty, each entry passes the object-link check,
 * and the domain type passes a check against the domain permissions repository.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains
{
    public class LinkObjectsToDomainsCommandValidator: AbstractValidator<LinkObjectsToDomainsCommand>
    {
        public LinkObjectsToDomainsCommandValidator(IUnitOfWork unitOfWork)
        {
            // NotEmpty fails for a null or empty list; ChildRules then applies the per-element
            // check to each list entry.
            RuleFor(command => command.ObjectList).NotEmpty().ChildRules(objectList =>
                objectList.RuleForEach(list => list)
                .MustBeValidObjectLink()
            );
         
            RuleFor(command => command.LinkableContainerList).NotEmpty().ChildRules(containerList =>
                containerList.RuleForEach(list => list)
                .MustBeValidObjectLink()
            );
            
            RuleFor(command => command.DomainType).MustSelfEditOrAnyChildren(unitOfWork.DomainPermissionsRepository);
        }
    }
}
