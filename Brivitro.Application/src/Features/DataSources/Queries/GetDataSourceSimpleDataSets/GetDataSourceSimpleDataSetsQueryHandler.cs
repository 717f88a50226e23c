/*
 * Fetches simple data sets for one data source from the public data sources repository, passing
 * along the query parameters, and wraps the list in a CollectionResponse.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDataSets;

internal sealed class GetDataSourceSimpleDataSetsQueryHandler : IQueryRequestHandler<GetDataSourceSimpleDataSetsQuery, CollectionResponse<SimpleDataSetResponse>>
{
    private IUnitOfWork unitOfWork;

    public GetDataSourceSimpleDataSetsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleDataSetResponse>>> Handle(GetDataSourceSimpleDataSetsQuery request, CancellationToken cancellationToken)
    {
        // QueryParameters reach the repository exactly as given, since the validator here checks
        // only Id; the wrapped collection becomes the Result through an implicit conversion.
        return new CollectionResponse<SimpleDataSetResponse>(await unitOfWork.PublicDataSourcesRepository.GetSimpleDataSetsListAsync(request.Id, request.QueryParameters, cancellationToken));
    }
}
