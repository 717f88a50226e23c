/*
 * Answers a report tab counter query by asking the children composite repository how many children
 * the object with the given id and type has. That count is wrapped in the response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Reports.Queries.GetTabCounters;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Sieve.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Reports.Queries.GetReportTabCounters;

internal sealed class GetReportTabCountersQueryQueryHandler : IQueryRequestHandler<GetReportTabCountersQuery,
                                                                      ReportTabCountersResponse>
{
    private IUnitOfWork unitOfWork;

    public GetReportTabCountersQueryQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<ReportTabCountersResponse>> Handle(GetReportTabCountersQuery request,
                                                                CancellationToken cancellationToken)
    {
        // A fresh SieveModel with nothing set is passed, so no filter, sort or page values from
        // the request reach the count.
        var model = new SieveModel();

        // The record is returned directly, which relies on Result<T> converting implicitly from T
        // into a success.
        return new ReportTabCountersResponse(
            ChildrenCount: await unitOfWork.ChildrenCompositeRepository.GetChildrenListCountByIdAndTypeAsync(
                request.ObjectId, request.ObjectType, model, cancellationToken));
    }
}
