/*
 * Answers the instance count query by passing the whole request, including its Sieve filters, to
 * the data-quality instances repository through the unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstanceCount;

internal sealed class GetDataQualityInstanceCountQueryHandler : IQueryRequestHandler<GetDataQualityInstanceCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDataQualityInstanceCountQueryHandler(IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(
        GetDataQualityInstanceCountQuery request, CancellationToken cancellationToken)
    {
        // The repository call's result is returned as is, so its count and any failure reach the
        // caller unchanged.
        return await _unitOfWork.DataQualityInstancesRepository
            .GetAllInstanceCountAsync(request, cancellationToken);
    }
}
