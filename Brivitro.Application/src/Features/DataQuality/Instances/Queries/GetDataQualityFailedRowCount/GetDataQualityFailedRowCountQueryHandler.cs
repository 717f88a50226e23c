/*
 * Answers the failed-row count query by passing it straight to the instances repository, whose
 * result is returned unchanged.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Queries.GetFailedRows;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRowCount;

internal sealed class GetDataQualityFailedRowCountQueryHandler: IQueryRequestHandler<GetDataQualityFailedRowCountQuery, int>
{
	private readonly IUnitOfWork unitOfWork;

	public GetDataQualityFailedRowCountQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
	{
		this.unitOfWork = unitOfWork;
	}

	public async Task<Result<int>> Handle(GetDataQualityFailedRowCountQuery request, CancellationToken cancellationToken)
	{
		// The request itself goes in alongside the id, so its Sieve filter, sort and paging
		// settings reach the repository through GetFailedRowsQuery.
		return await unitOfWork.DataQualityInstancesRepository.GetFailedRowCount(new GetFailedRowsQuery(request.InstanceId, request), cancellationToken);
	}
}
