/*
 * Lists domains in their simple response shape using the domain query parameters that the record
 * carries. The handler hands those parameters to the domains repository through the unit of work
 * and wraps the returned list in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Domains;

namespace Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;

public record GetSimpleDomainsQuery(DomainQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<SimpleDomainResponse>>;

internal sealed class GetSimpleDomainsQueryHandler : IQueryRequestHandler<GetSimpleDomainsQuery, CollectionResponse<SimpleDomainResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleDomainsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(GetSimpleDomainsQuery request, CancellationToken cancellationToken)
    {
        // The parameters object is passed through as it is. Whatever selection it describes is
        // applied inside GetSimpleListAsync, not here.
        var domains = await unitOfWork.DomainsRepository.GetSimpleListAsync(request.QueryParameters, cancellationToken);
        return new CollectionResponse<SimpleDomainResponse>(domains);
    }
}
