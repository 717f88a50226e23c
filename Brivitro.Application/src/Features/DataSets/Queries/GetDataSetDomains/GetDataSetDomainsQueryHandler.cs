/*
 * Returns the domains of a data set by id, wrapping the repository's SimpleDomainResponse items in
 * a CollectionResponse that becomes the handler's result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetDomains;

internal sealed class GetDataSetDomainsQueryHandler(IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetDataSetDomainsQuery, CollectionResponse<SimpleDomainResponse>>
{
    private readonly IUnitOfWork unitOfWork = unitOfWork;

    /// <summary>
    /// There is no not-found branch here; whatever collection the repository returns for the id,
    /// even an empty one, is wrapped the same way.
    /// </summary>
    public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(GetDataSetDomainsQuery request,
        CancellationToken cancellationToken) =>
        new CollectionResponse<SimpleDomainResponse>(
            await unitOfWork.DataSetsRepository.GetDomainsByIdAsync(request.Id, cancellationToken));
}
