/*
 * Lists the simple areas of one domain. The query carries only the domain id, and the handler
 * fetches the list from the domains repository through the unit of work and wraps it in a
 * collection response. The validator applies the shared id rule to that id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Domains.Queries.GetDomainSimpleAreas;

public record GetDomainSimpleAreasQuery(int Id) : IQueryRequest<CollectionResponse<SimpleAreaResponse>>;

internal sealed class GetDomainSimpleAreasQueryHandler : IQueryRequestHandler<GetDomainSimpleAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDomainSimpleAreasQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(GetDomainSimpleAreasQuery request, CancellationToken cancellationToken)
    {
        var areas = await unitOfWork.DomainsRepository.GetSimpleAreaListAsync(request.Id, cancellationToken);
        // Returning the wrapper directly relies on an implicit conversion to the Result type that
        // the method signature declares.
        return new CollectionResponse<SimpleAreaResponse>(areas);
    }
}

public class GetDomainSimpleAreasQueryValidator : AbstractValidator<GetDomainSimpleAreasQuery>
{
    public GetDomainSimpleAreasQueryValidator()
    {
        RuleFor(getDomainSimpleAreasQuery => getDomainSimpleAreasQuery.Id).MustBeValidId();
    }
}
