/*
 * Returns the failed rows of one instance. The repository fetches them with a GetFailedRowsQuery
 * built from the instance id and the request, and AutoMapper turns each into a response item
 * wrapped in a CollectionResponse.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Queries.GetFailedRows;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;

internal sealed class GetDataQualityFailedRowsQueryHandler: IQueryRequestHandler<GetDataQualityFailedRowsQuery, CollectionResponse<GetDataQualityFailedRowsResponse>>
{
	private readonly IUnitOfWork unitOfWork;
	private readonly IMapper mapper;

	public GetDataQualityFailedRowsQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
	{
		this.unitOfWork = unitOfWork;
		this.mapper = mapper;
	}

	public async Task<Result<CollectionResponse<GetDataQualityFailedRowsResponse>>> Handle(GetDataQualityFailedRowsQuery request, CancellationToken cancellationToken)
	{
		var failedRows = await unitOfWork.DataQualityInstancesRepository.GetFailedRows(new GetFailedRowsQuery(request.InstanceId, request), cancellationToken);
		// The whole sequence is mapped at once; an empty result gives an empty collection, not a
		// failure.
		return new CollectionResponse<GetDataQualityFailedRowsResponse>(mapper.Map<IEnumerable<GetDataQualityFailedRowsResponse>>(failedRows));
	}
}
