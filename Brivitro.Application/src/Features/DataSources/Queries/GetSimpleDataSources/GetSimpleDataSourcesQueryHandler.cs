/*
 * Lists data sources by passing the request's QueryParameters to the public data sources
 * repository. The repository projects the rows to SimpleDataSourceResponse, and the handler wraps
 * them in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSources;

internal sealed class GetSimpleDataSourcesQueryHandler : IQueryRequestHandler<GetSimpleDataSourcesQuery,
    CollectionResponse<SimpleDataSourceResponse>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetSimpleDataSourcesQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleDataSourceResponse>>> Handle(GetSimpleDataSourcesQuery request,
        CancellationToken cancellationToken)
    {
        // No id or object-type restriction is added here. The rows that come back depend only on
        // QueryParameters as the repository applies them.
        var response = await _unitOfWork.PublicDataSourcesRepository
            .ProjectToListWithoutPermissionsAsync<SimpleDataSourceResponse>(request.QueryParameters, cancellationToken);

        return new CollectionResponse<SimpleDataSourceResponse>(response);
    }
}
