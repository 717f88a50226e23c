/*
 * Returns the domains linked to one glossary entry as a collection response. The validator checks
 * the id with the shared id rule. The handler reads the domains for that id from the glossary
 * entry repository via the unit of work.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryDomains;

public record GetGlossaryEntryDomainsQuery(int Id) : IQueryRequest<CollectionResponse<SimpleDomainResponse>>;

internal sealed class GetGlossaryEntryDomainsQueryHandler : IQueryRequestHandler<GetGlossaryEntryDomainsQuery, CollectionResponse<SimpleDomainResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetGlossaryEntryDomainsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(GetGlossaryEntryDomainsQuery request, CancellationToken cancellationToken)
    {
        var domains = await unitOfWork.GlossaryEntriesRepository.GetDomainsByIdAsync(request.Id, cancellationToken);

        // No not-found branch exists here, so an id with no matching entry still produces a
        // successful collection holding whatever items the repository returned.
        return new CollectionResponse<SimpleDomainResponse>(domains);
    }
}

public class GetGlossaryEntryDomainsQueryValidator : AbstractValidator<GetGlossaryEntryDomainsQuery>
{
    public GetGlossaryEntryDomainsQueryValidator()
    {
        RuleFor(getGlossaryEntryDomainsQuery => getGlossaryEntryDomainsQuery.Id).MustBeValidId();
    }
}
