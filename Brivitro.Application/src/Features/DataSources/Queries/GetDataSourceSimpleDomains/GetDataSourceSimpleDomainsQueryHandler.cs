/*
 * Fetches simple domains for a data source by ID from the public data sources repository and wraps
 * them in a CollectionResponse, returned as a Result through an implicit conversion.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDomains;

internal sealed class GetDataSourceSimpleDomainsQueryHandler : IQueryRequestHandler<GetDataSourceSimpleDomainsQuery, CollectionResponse<SimpleDomainResponse>>
{
    private IUnitOfWork unitOfWork;
    public GetDataSourceSimpleDomainsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Does no validation or existence check itself; the ID and cancellation token go straight to
    /// the repository.
    /// </summary>
    public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(GetDataSourceSimpleDomainsQuery request, CancellationToken cancellationToken)
    {
        return new CollectionResponse<SimpleDomainResponse>(await unitOfWork.PublicDataSourcesRepository.GetSimpleDomainsByIdAsync(request.Id, cancellationToken));
    }
}
