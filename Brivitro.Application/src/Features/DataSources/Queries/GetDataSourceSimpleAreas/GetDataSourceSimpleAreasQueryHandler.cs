/*
 * Fetches the simple areas of one data source from the public data sources repository and wraps
 * them in a CollectionResponse, which the method's return type then turns into a Result.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleAreas;

internal sealed class GetDataSourceSimpleAreasQueryHandler : IQueryRequestHandler<GetDataSourceSimpleAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    private IUnitOfWork unitOfWork;

    public GetDataSourceSimpleAreasQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(GetDataSourceSimpleAreasQuery request, CancellationToken cancellationToken)
    {
        // The wrapped collection becomes a Result through an implicit conversion; no existence
        // check happens here, so an unknown ID yields whatever the repository returns for it.
        return new CollectionResponse<SimpleAreaResponse>(await unitOfWork.PublicDataSourcesRepository.GetSimpleAreasByIdAsync(request.Id, cancellationToken));
    }
}
